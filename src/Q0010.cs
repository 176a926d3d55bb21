/*
 * Checks this object's main record before it is accepted. The constructor hooks OnIsValid, which
 * reads row 0 of the main data gate and rejects the record when Code or Name is empty.
 */
namespace Q0020
{
    public class Q0010 : boUDOExt.UDOExt
    {
        public Q0010()
        {
            OnIsValid += Q0010_OnIsValid;
        }

        private void Q0010_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID) 
        {
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = this.MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // Code is checked before Name, and each failure returns at once, so only the first
                // missing field is reported. The after-action call does nothing.
                if (string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0010001", "缺少异常原因代码"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0010001", "异常原因名称不可为空"); return;
                }
                else
                {
                }
            }
            else
            { 
            }
        }
    }
}
