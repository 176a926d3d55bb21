using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using boUDOExt;

namespace Q0020.Example
{
    /// <summary>
    /// Does the host's part for the UDO classes of Q0020: creates the class of an object by name,
    /// raises its events in the host's order and saves the record's header.
    /// </summary>
    public class Host
    {
        private static readonly Assembly udos = Assembly.Load("Q0020");
        private readonly Dictionary<string, List<Dictionary<string, string>>> saved =
            new Dictionary<string, List<Dictionary<string, string>>>();

        /// <summary>
        /// Adds one record, given as the object's name and then Field=value tokens, 2.Field=value
        /// and 3.Field=value for rows of DAG2 and DAG3; returns what became of it.
        /// </summary>
        public string Add(string line)
        {
            var tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var name = tokens.FirstOrDefault() ?? "";
            var type = udos.GetType("Q0020." + name);
            if (type == null || !typeof(UDOExt).IsAssignableFrom(type))
            {
                return name + ": no such object";
            }
            if (!saved.TryGetValue(name, out var records))
            {
                saved[name] = records = new List<Dictionary<string, string>>();
            }

            var udo = (UDOExt)Activator.CreateInstance(type);
            var record = udo.MyBusinessObject = new BusinessObject(records);
            var errorId = 0;
            var ok = Raise(udo.OnInitData, true, ref errorId) && Raise(udo.OnInitData, false, ref errorId);
            if (ok)
            {
                Write(record, tokens.Skip(1));
                ok = Raise(udo.OnIsValid, true, ref errorId) && Raise(udo.OnIsValid, false, ref errorId)
                    && Raise(udo.OnAdd, true, ref errorId);
            }
            if (ok)
            {
                records.Add(new Dictionary<string, string>(record.GetDAG(et_ArrayOffset.mainDAG).Row(0)));
                ok = Raise(udo.OnAdd, false, ref errorId);
            }
            if (!ok)
            {
                return $"{name} refused ({errorId}): {udo.MessageCode} {udo.MessageText}";
            }

            var shown = new StringBuilder($"{name} added: {Fields(record.GetDAG(et_ArrayOffset.mainDAG).Row(0))}");
            foreach (var table in new[] { et_ArrayOffset.DAG2, et_ArrayOffset.DAG3 })
            {
                var dag = record.GetDAG(table);
                for (var i = 0; i < dag.GetRecordsCount(); i++)
                {
                    shown.Append($" | {(int)table + 1}: {Fields(dag.Row(i))}");
                }
            }
            return shown.ToString();
        }

        private static bool Raise(EventHandler1 handler, bool before, ref int errorId)
        {
            var bubble = true;
            handler?.Invoke(before, ref bubble, ref errorId);
            return bubble;
        }

        /// <summary>
        /// Writes the values into the record; in a child table, a field that the current row
        /// already holds starts a new row.
        /// </summary>
        private static void Write(BusinessObject record, IEnumerable<string> tokens)
        {
            foreach (var token in tokens)
            {
                var pair = token.Split('=', 2);
                var field = pair[0];
                var value = pair.Length > 1 ? pair[1] : "";
                var table = field.StartsWith("2.") ? et_ArrayOffset.DAG2
                    : field.StartsWith("3.") ? et_ArrayOffset.DAG3 : et_ArrayOffset.mainDAG;
                if (table == et_ArrayOffset.mainDAG)
                {
                    record.SetValue(field, value, table, 0);
                    continue;
                }
                field = field.Substring(2);
                var dag = record.GetDAG(table);
                var count = dag.GetRecordsCount();
                if (count == 0 || dag.Row(dag.Offset).ContainsKey(field))
                {
                    dag.SetRecordsCount(count + 1, false);
                    dag.Offset = count;
                }
                dag.SetValue(field, value);
            }
        }

        private static string Fields(IReadOnlyDictionary<string, string> row) =>
            string.Join(" ", row.OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => $"{f.Key}={f.Value}"));
    }
}
