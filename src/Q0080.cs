/*
 * Manages a record whose key Code is composed from U_Code and U_Version. Before the action,
 * OnIsValid requires U_Code, U_Version and Name in row 0. Before an add, OnAdd checks U_Code and
 * U_Version again and writes Code as U_Code, a hyphen, then U_Version. After data initialisation,
 * OnInitData sets U_Status to Y. Code itself is never typed into a field that validation checks;
 * it is produced by OnAdd.
 */
using System.Data;

namespace Q0020
{
    public class Q0080 : boUDOExt.UDOExt
    {
        public Q0080()
        {
            OnIsValid += Q0080_OnIsValid;
            OnAdd += Q0080_OnAdd;
            OnInitData += Q0080_OnInitData;


        }

        /********校验代码合法性*****************/
        private void Q0080_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);

                // 判断存在性
                if (string.IsNullOrEmpty(dagPros.GetValue("U_Code", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少质检方案代码！"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("U_Version", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少质检方案版本！"); return;
                }
                if (string.IsNullOrEmpty(dagPros.GetValue("Name", 0)))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "质检方案名称不可为空"); return;
                }
                else
                {

                }
            }
            else
            { 
            
            }
        }

        /********添加前事件*****************/
        private void Q0080_OnAdd(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /********添加前*****************/
            if (BeforeAction == true)
            {
                // These values are read through the business object rather than a data gate. The
                // empty checks return before SetValue, so Code is never composed from a missing
                // part.
                string planCode = MyBusinessObject.GetValue("U_Code", boUDOExt.et_ArrayOffset.mainDAG, 0);
                string version = MyBusinessObject.GetValue("U_Version", boUDOExt.et_ArrayOffset.mainDAG, 0);
                // 判断存在性
                if (string.IsNullOrEmpty(planCode))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少质检方案代码！"); return;
                }
                if (string.IsNullOrEmpty(version))
                {
                    BubbleEvent = false; ErrorID = -10;
                    Message("Q0020001", "缺少质检方案版本！"); return;
                }

                // Example: U_Code "P01" and U_Version "2" give Code "P01-2". Equal code and
                // version pairs therefore produce equal Code values.
                MyBusinessObject.SetValue("Code", planCode + "-" + version, boUDOExt.et_ArrayOffset.mainDAG, 0);

            }
        }

        private void Q0080_OnInitData(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /***创建时，初始化值***/
            if (BeforeAction == false)
            {
                // Runs only after initialisation, so a newly created record carries U_Status Y.
                MyBusinessObject.SetValue("U_Status", "Y", boUDOExt.et_ArrayOffset.mainDAG, 0);
            }
        }
    }
}
