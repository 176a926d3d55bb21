/*
 * Validates and initialises this object's main record. Before the action, Code, Name and U_ItmGrp
 * in row 0 must be non-empty, checked in that order. The first empty one sets ErrorID -10, clears
 * BubbleEvent and reports under Q0020001. After data initialisation, U_Status is set to Y.
 */
using System.Data;

namespace Q0020
{
    public class Q0090 : boUDOExt.UDOExt
    {
        public Q0090()
        {
            /********校验代码合法性*****************/
            OnIsValid += Q0090_OnIsValid;
            /***创建时，初始化值***/
            OnInitData += Q0090_OnInitData;
        }

        /********校验代码合法性*****************/
        private void Q0090_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // 判断存在性
                if (string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少判定标准代码！"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "判定标准名称不可为空"); return;
                }
                // The group field is checked only after the code and name pass. A record missing
                // several fields therefore reports only the earliest one.
                if (string.IsNullOrEmpty(dagPros.GetValue("U_ItmGrp", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "判定标准组不可为空"); return;
                }
                else
                {

                }

            }
            else
            { 
                
            }
        }

        private void Q0090_OnInitData(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /***创建时，初始化值***/
            if (BeforeAction == false)
            {
                // The value Y goes into row 0 of the main gate, the same row that validation
                // reads.
                MyBusinessObject.SetValue("U_Status", "Y", boUDOExt.et_ArrayOffset.mainDAG, 0);
            }
        }
    }
}
