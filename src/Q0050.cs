/*
 * Validates and initialises this object's main record. Before the action, Code, Name and U_Type in
 * row 0 must each be non-empty, and they are checked in that order. Each failure sets ErrorID -10,
 * clears BubbleEvent and reports under Q0020001. After data initialisation, OnInitData sets
 * U_Status to Y.
 */
using System.Data;

namespace Q0020
{
    public class Q0050 : boUDOExt.UDOExt
    {
        public Q0050()
        {
            /********校验代码合法性*****************/
            OnIsValid += Q0050_OnIsValid;
            /***创建时，初始化值***/
            OnInitData += Q0050_OnInitData;
        }
        
        /********校验代码合法性*****************/
        private void Q0050_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // 判断存在性
                if (string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少质检项目代码！"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "质检项目名称不可为空"); return;
                }
                // U_Type is checked last, so its message appears only when Code and Name are both
                // present. Its value is only tested for empty, not compared against any list.
                if (string.IsNullOrEmpty(dagPros.GetValue("U_Type", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少质检项目类型！"); return;
                }
                else
                {

                }
            }
            else
            { }
        }

        private void Q0050_OnInitData(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /***创建时，初始化值***/
            if (BeforeAction == false)
            {
                // Only the after-action call writes, so the before-action call of initialisation
                // has no effect here.
                MyBusinessObject.SetValue("U_Status", "Y", boUDOExt.et_ArrayOffset.mainDAG, 0);
            }
        }
    }
}
