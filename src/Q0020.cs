/*
 * Rejects a main record in its before-action validation when Code, Name, U_ItmGrp or U_ResultType
 * in row 0 is empty. The constructor subscribes the single OnIsValid handler. The checks run in
 * that order and stop at the first failure. A failure sets ErrorID to -10, clears BubbleEvent and
 * reports a message under id Q0020001.
 */
using System.Data;

namespace Q0020
{
    public class Q0020 : boUDOExt.UDOExt
    {
        public Q0020()
        {
            /********校验代码合法性*****************/
            OnIsValid += Q0020_OnIsValid;

        }

        /********校验代码合法性*****************/
        private void Q0020_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            if (BeforeAction)
            {
                // Only row 0 of the main gate is read; no other row is examined.
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // 判断存在性
                if (string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少结果代码"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "质检结果名称不可为空"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "质检结果名称不可为空"); return;
                }
                // IsNullOrEmpty does not trim, so a U_ItmGrp or U_ResultType made only of spaces
                // passes these checks.
                if (string.IsNullOrEmpty(dagPros.GetValue("U_ItmGrp", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "质检结果组不可为空"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("U_ResultType", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "质检结果不可为空"); return;
                }
                else
                {

                }
            }
            else
            { }
        }
    }
}
