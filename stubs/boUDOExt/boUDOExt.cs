// Stand-in for the host ERP server's UDO extension framework (boUDOExt), which is part of the host
// and not to be had here. It keeps the record being edited in memory, table by table, over the
// records the host has saved for the object, so that the UDO classes of Q0020 can run.
using System.Collections.Generic;
using System.Linq;

namespace boUDOExt
{
    public delegate void EventHandler1(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID);

    /// <summary>The record's header and its two child tables.</summary>
    public enum et_ArrayOffset { mainDAG, DAG2, DAG3 }

    public enum et_QRYOpType { IsEqual }

    /// <summary>
    /// The rows of one table of the record being edited, each row a set of field values.
    /// </summary>
    public class DataAccessGate
    {
        private readonly List<Dictionary<string, string>> saved;
        private readonly List<KeyValuePair<string, string>> conditions = new List<KeyValuePair<string, string>>();
        internal List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();

        public DataAccessGate(List<Dictionary<string, string>> saved)
        {
            this.saved = saved;
        }

        public int Offset { get; set; }

        /// <summary>The fields of one row, for the host to show and save.</summary>
        public IReadOnlyDictionary<string, string> Row(int row) => rows[row];

        public string GetValue(string field, int row) => Value(rows[row], field);

        public void SetValue(string field, string value) => rows[Offset][field] = value;

        public int GetRecordsCount() => rows.Count;

        /// <summary>Drops rows from the end, or adds empty ones, until there are count rows.</summary>
        public void SetRecordsCount(int count, bool flag)
        {
            if (rows.Count > count) rows.RemoveRange(count, rows.Count - count);
            while (rows.Count < count) rows.Add(new Dictionary<string, string>());
        }

        public DataAccessGate Clone(bool withRows)
        {
            var clone = new DataAccessGate(saved);
            if (withRows) clone.rows = Copy(rows);
            return clone;
        }

        public void AddStaticCondition(string field, et_QRYOpType op, string value)
        {
            conditions.Add(new KeyValuePair<string, string>(field, value));
        }

        /// <summary>
        /// Replaces the rows with copies of the saved records that meet every condition; returns
        /// non-zero when the query ran.
        /// </summary>
        public int DoQuery()
        {
            rows = Copy(saved.Where(record => conditions.All(c => Value(record, c.Key) == c.Value)));
            return 1;
        }

        private static string Value(Dictionary<string, string> row, string field) =>
            row.TryGetValue(field, out var value) ? value : "";

        private static List<Dictionary<string, string>> Copy(IEnumerable<Dictionary<string, string>> rows) =>
            rows.Select(row => new Dictionary<string, string>(row)).ToList();
    }

    /// <summary>
    /// The record being edited, with one empty header row, over the records already saved for its
    /// object.
    /// </summary>
    public class BusinessObject
    {
        private readonly DataAccessGate[] gates;

        public BusinessObject(List<Dictionary<string, string>> saved)
        {
            gates = new[]
            {
                new DataAccessGate(saved),
                new DataAccessGate(new List<Dictionary<string, string>>()),
                new DataAccessGate(new List<Dictionary<string, string>>())
            };
            gates[0].SetRecordsCount(1, false);
        }

        public DataAccessGate GetDAG(et_ArrayOffset table) => gates[(int)table];

        public string GetValue(string field, et_ArrayOffset table, int row) => GetDAG(table).GetValue(field, row);

        public void SetValue(string field, string value, et_ArrayOffset table, int row) =>
            GetDAG(table).rows[row][field] = value;
    }

    /// <summary>
    /// Base of a UDO implementation class: the host sets MyBusinessObject and raises the events.
    /// </summary>
    public class UDOExt
    {
        public EventHandler1 OnInitData;
        public EventHandler1 OnIsValid;
        public EventHandler1 OnAdd;

        public BusinessObject MyBusinessObject { get; set; }

        public string MessageCode { get; private set; } = "";
        public string MessageText { get; private set; } = "";

        /// <summary>Keeps the code and text for the host to show.</summary>
        public void Message(string code, string text)
        {
            MessageCode = code;
            MessageText = text;
        }
    }
}
