/*
 * Adds a default entry and enforces uniqueness rules on this object's rows. Before an add, a
 * missing or code-less main record is filled with Code and Name Q0 and one DAG2 row with U_Code
 * -1. This happens only when a stored record with Code Q0 is found. Validation runs on the
 * after-action call. When Code is set, some DAG2 row must have U_Code -1. No two DAG3 rows may
 * share a U_ObjType.
 */
using System;
using System.Collections;
using System.Data;

namespace Q0020
{
    public class Q0190 : boUDOExt.UDOExt
    {
        public Q0190()
        {
            OnAdd += Q0190_OnAdd;
            OnIsValid += Q0190_OnIsValid;
        }

        private void Q0190_OnAdd(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            /***创建时，初始化值***/
            if (BeforeAction)
            {
                boUDOExt.DataAccessGate dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);
                boUDOExt.DataAccessGate dagT2 = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.DAG2);
                //无质检组按通用处理
                if (dagPros.GetRecordsCount() == 0 || string.IsNullOrEmpty(dagPros.GetValue("Code", 0)))
                {
                    // The lookup runs on a clone of the main gate rather than on the gate itself.
                    boUDOExt.DataAccessGate dag = dagPros.Clone(false);
                    dag.AddStaticCondition("Code", boUDOExt.et_QRYOpType.IsEqual, "Q0");
                    // Filling happens only when DoQuery returns non-zero and the clone holds at
                    // least one record; otherwise the record is added as entered.
                    if (dag.DoQuery() != 0 && dag.GetRecordsCount() != 0)
                    {
                        dagPros = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.mainDAG);
                        // Each gate is set to one row and Offset 0 before the two-argument
                        // SetValue calls, which name no row.
                        dagPros.SetRecordsCount(1, false);
                        dagPros.Offset = 0;
                        dagPros.SetValue("Code", "Q0");
                        dagPros.SetValue("Name", "Q0");
                        dagT2.SetRecordsCount(1, false);
                        dagT2.Offset = 0;
                        // This -1 entry is the same value OnIsValid later requires in DAG2.
                        dagT2.SetValue("U_Code", "-1");
                        dagT2.SetValue("U_Name", "通用");
                    }
                }
                return;
            }
        }

        /********校验代码合法性*****************/
        private void Q0190_OnIsValid(bool BeforeAction, ref bool BubbleEvent, ref int ErrorID)
        {
            // Returns on the before-action call, so both checks below run only on the after-action
            // call.
            if (BeforeAction) return;
            boUDOExt.DataAccessGate dagT2 = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.DAG2);
            boUDOExt.DataAccessGate dagT3 = MyBusinessObject.GetDAG(boUDOExt.et_ArrayOffset.DAG3);
            ArrayList objTypes = new ArrayList();
            string objType;
            bool hasGenericType = false;
            if (!string.IsNullOrEmpty(MyBusinessObject.GetValue("Code", boUDOExt.et_ArrayOffset.mainDAG, 0)))
            {
                // Scans every DAG2 row; a single row with U_Code -1 is enough. When Code is empty,
                // this requirement is skipped entirely.
                for (var i = 0; i <= dagT2.GetRecordsCount() - 1; i++)
                {
                    if (dagT2.GetValue("U_Code", i) == "-1")
                        hasGenericType = true;
                }
                if (!hasGenericType)
                {
                    BubbleEvent = false;
                    ErrorID = -10;
                    Message("Q0190", "缺少通用质检类型，不允许保存");
                    return;
                }
            }
            // ArrayList.Contains compares strings by value. For example, U_ObjType values A, B, A
            // fail at the third row, and two empty values also count as duplicates. The loop
            // breaks at the first duplicate, so only one message is shown.
            for (var i = 0; i <= dagT3.GetRecordsCount() - 1; i++)
            {
                objType = dagT3.GetValue("U_ObjType", i);
                if (objTypes.Contains(objType))
                {
                    Message("Q019001", "同一种业务类型不允许重复定义检验类型！");
                    ErrorID = -10;
                    BubbleEvent = false;
                    break;
                }
                objTypes.Add(objType);
            }
        }
    }
}
