/*
 * Validates a record whose required field depends on U_SamplType. Code and Name must be filled.
 * Type "4" then needs U_CusSql, and every other type needs a non-zero U_SamplRate. OnInitData sets
 * U_Status to Y after initialisation.
 */
namespace Q0020
{
    public class Q0070 : boUDOExt.UDOExt
    {
        public Q0070() 
        {
            OnIsValid += Q0070_OnIsValid;
            OnInitData += Q0070_OnInitData;
        }

        /********校验代码合法性*****************/
        private void Q0070_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // 判断存在性
                if (string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "抽样方案代码不可为空！"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "抽样方案名称不可为空"); return;
                }
                // All three values are read before branching, although each branch uses only one
                // of sql or NumRate.
                var type = dagPros.GetValue("U_SamplType", 0);
                var sql = dagPros.GetValue("U_CusSql", 0);
                decimal NumRate;
                // The TryParse result is ignored. An empty or non-numeric U_SamplRate leaves
                // NumRate at 0, just like an entered 0, and both fail below. Example: "abc" gives
                // 0 and is rejected; "5" gives 5 and passes.
                decimal.TryParse(dagPros.GetValue("U_SamplRate", 0), out NumRate);
                // The comparison is an exact string match. Any other value, including an empty
                // type, falls into the else branch and needs a non-zero rate.
                if (type == "4")
                {
                    if (string.IsNullOrEmpty(sql))
                    {
                        BubbleEvent = false; ErrorID = -10;
                        Message("Q0020001", "抽样类型是\"自定义\", \"SQL语句\"不能为空"); return;
                    }
                }
                else
                {
                    // Only zero is rejected, so a negative rate passes this check.
                    if (NumRate == 0)
                    {
                        BubbleEvent = false; ErrorID = -10;
                        Message("Q0020001", "抽样类型是\"固定值/固定比例/全检\", \"抽样比例/数量\"不能为空"); return;
                    }
                }
                
            }
            else
            {                
            }
        }

        private void Q0070_OnInitData(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /***创建时，初始化值***/
            if (BeforeAction == false)
            {
                MyBusinessObject.SetValue("U_Status", "Y", boUDOExt.et_ArrayOffset.mainDAG, 0);
            }
        }
    }
}
