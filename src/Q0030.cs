/*
 * Validates and initialises this object's main record. On the before-action call, OnIsValid
 * rejects the record when Code or Name in row 0 is empty, checking Code first. On the after-action
 * call of data initialisation, OnInitData writes Y into U_Status, so each newly created record
 * starts with that value.
 */
using System.Data;

namespace Q0020
{
    public class Q0030 : boUDOExt.UDOExt
    {
        public Q0030()
        {
            /********校验代码合法性*****************/
            OnIsValid += Q0030_OnIsValid;
            /***创建时，初始化值***/
            OnInitData += Q0030_OnInitData;
        }

        /********校验代码合法性*****************/
        private void Q0030_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // 判断存在性
                if (string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少工作中心代码！"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "工作中心名称不可为空"); return;
                }
                else
                {

                }

            }
            else
            { }
        }

        /// <summary>
        /// Acts only when BeforeAction is false; the before-action call of initialisation leaves
        /// the record unchanged.
        /// </summary>
        private void Q0030_OnInitData(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /***创建时，初始化值***/
            if (BeforeAction == false)
            {
                // Writes through the business object with row index 0 of the main gate, not
                // through a data gate.
                MyBusinessObject.SetValue("U_Status", "Y", boUDOExt.et_ArrayOffset.mainDAG, 0);
            }
        }
    }
}
