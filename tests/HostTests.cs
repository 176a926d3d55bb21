/*
 * Each test runs one input line through Host.Add and compares the whole returned string, so a
 * change to the refusal or "added" format breaks all of them. Most cases make a new Host, so no
 * saved records carry over between them. The last test shares one Host so that an earlier saved
 * header is there for the next record's queries.
 */
using Q0020.Example;
using Xunit;

namespace Q0020.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Each case leaves out a field the object needs. Host builds the text from the error id
        /// and the UDO's MessageCode and MessageText, and every case here expects id -10.
        /// </summary>
        [Theory]
        [InlineData("Q0010 Name=Bad", "Q0010 refused (-10): Q0010001 缺少异常原因代码")]
        [InlineData("Q0020 Code=R1 Name=Pass U_ItmGrp=G", "Q0020 refused (-10): Q0020001 质检结果不可为空")]
        [InlineData("Q0030 Code= Name=Line", "Q0030 refused (-10): Q0020001 缺少工作中心代码！")]
        [InlineData("Q0040 Code=P1", "Q0040 refused (-10): Q0020001 工序名称不可为空")]
        [InlineData("Q0050 Code=I1 Name=Size", "Q0050 refused (-10): Q0020001 缺少质检项目类型！")]
        [InlineData("Q0060 Code=C1 Name=Hard", "Q0060 refused (-10): Q0020001 质量特性组不可为空！")]
        [InlineData("Q0070 Name=Fix U_SamplRate=5", "Q0070 refused (-10): Q0020001 抽样方案代码不可为空！")]
        [InlineData("Q0080 U_Code=P01 Name=Plan", "Q0080 refused (-10): Q0020001 缺少质检方案版本！")]
        [InlineData("Q0090 Code=J1 Name=Std", "Q0090 refused (-10): Q0020001 判定标准组不可为空")]
        [InlineData("Q0150 Code=D1 Name=Crack", "Q0150 refused (-10): Q0020001 缺陷原因组不可为空")]
        public void MissingFieldRefusesTheRecord(string line, string expected)
        {
            Assert.Equal(expected, new Host().Add(line));
        }

        /// <summary>
        /// Host prints header fields in ordinal key order, so fields the UDO fills in itself, such
        /// as U_Status=Y, appear among the given ones. In the Q0080 case the given Code=X comes
        /// back as Code=P01-2, built from U_Code=P01 and U_Version=2.
        /// </summary>
        [Theory]
        [InlineData("Q0010 Code=A1 Name=Bad", "Q0010 added: Code=A1 Name=Bad")]
        [InlineData("Q0020 Code=R1 Name=Pass U_ItmGrp=G U_ResultType=1",
            "Q0020 added: Code=R1 Name=Pass U_ItmGrp=G U_ResultType=1")]
        [InlineData("Q0030 Code=W1 Name=Line", "Q0030 added: Code=W1 Name=Line U_Status=Y")]
        [InlineData("Q0030 Code=W2 Name=Line U_Status=N", "Q0030 added: Code=W2 Name=Line U_Status=N")]
        [InlineData("Q0040 Code=P1 Name=Cut", "Q0040 added: Code=P1 Name=Cut U_Status=Y")]
        [InlineData("Q0050 Code=I1 Name=Size U_Type=1", "Q0050 added: Code=I1 Name=Size U_Status=Y U_Type=1")]
        [InlineData("Q0060 Code=C1 Name=Hard U_ItmGrp=G", "Q0060 added: Code=C1 Name=Hard U_ItmGrp=G U_Status=Y")]
        [InlineData("Q0070 Code=S1 Name=Fix U_SamplType=1 U_SamplRate=5",
            "Q0070 added: Code=S1 Name=Fix U_SamplRate=5 U_SamplType=1 U_Status=Y")]
        [InlineData("Q0080 Code=X U_Code=P01 U_Version=2 Name=Plan",
            "Q0080 added: Code=P01-2 Name=Plan U_Code=P01 U_Status=Y U_Version=2")]
        [InlineData("Q0090 Code=J1 Name=Std U_ItmGrp=G", "Q0090 added: Code=J1 Name=Std U_ItmGrp=G U_Status=Y")]
        [InlineData("Q0150 Code=D1 Name=Crack U_ItmGrp=G", "Q0150 added: Code=D1 Name=Crack U_ItmGrp=G U_Status=Y")]
        public void CompleteRecordIsAddedWithItsDefaults(string line, string expected)
        {
            Assert.Equal(expected, new Host().Add(line));
        }

        /// <summary>
        /// Child rows print after " | " with the label (int)table + 1, so a DAG2 row shows as "2:
        /// U_Line=1".
        /// </summary>
        [Theory]
        [InlineData("Q0180 Code=1 Name=A 2.U_Line=1", "Q0180 added: Code=1 Name=A | 2: U_Line=1")]
        [InlineData("Q0220 Name=B", "Q0220 added: Name=B")]
        [InlineData("Q0230 Code=3", "Q0230 added: Code=3")]
        public void BaseBehaviourAddsTheRecordUnchanged(string line, string expected)
        {
            Assert.Equal(expected, new Host().Add(line));
        }

        /// <summary>
        /// U_SamplType decides which other field must be filled: type 4 needs U_CusSql, and type 1
        /// needs U_SamplRate. The value abc in U_SamplRate is refused the same way as a missing
        /// one.
        /// </summary>
        [Theory]
        [InlineData("Q0070 Code=S1 Name=Fix U_SamplType=4 U_SamplRate=5",
            "Q0070 refused (-10): Q0020001 抽样类型是\"自定义\", \"SQL语句\"不能为空")]
        [InlineData("Q0070 Code=S1 Name=Fix U_SamplType=4 U_CusSql=select",
            "Q0070 added: Code=S1 Name=Fix U_CusSql=select U_SamplType=4 U_Status=Y")]
        [InlineData("Q0070 Code=S1 Name=Fix U_SamplType=1 U_SamplRate=abc",
            "Q0070 refused (-10): Q0020001 抽样类型是\"固定值/固定比例/全检\", \"抽样比例/数量\"不能为空")]
        public void SamplingTypeDecidesTheRequiredField(string line, string expected)
        {
            Assert.Equal(expected, new Host().Add(line));
        }

        /// <summary>
        /// Host.Write starts a new child row when a field repeats, so 2.U_Code=5 2.U_Code=-1 makes
        /// two DAG2 rows. The repeated 3.U_ObjType=13 makes two DAG3 rows with the same value.
        /// </summary>
        [Theory]
        [InlineData("Q0190 Code=G1 Name=G 2.U_Code=5", "Q0190 refused (-10): Q0190 缺少通用质检类型，不允许保存")]
        [InlineData("Q0190 Code=G1 Name=G 2.U_Code=-1 3.U_ObjType=13 3.U_ObjType=13",
            "Q0190 refused (-10): Q019001 同一种业务类型不允许重复定义检验类型！")]
        [InlineData("Q0190 Code=G1 Name=G 2.U_Code=5 2.U_Code=-1 3.U_ObjType=13 3.U_ObjType=17",
            "Q0190 added: Code=G1 Name=G | 2: U_Code=5 | 2: U_Code=-1 | 3: U_ObjType=13 | 3: U_ObjType=17")]
        public void InspectionGroupNeedsTheGenericTypeAndDistinctBusinessTypes(string line, string expected)
        {
            Assert.Equal(expected, new Host().Add(line));
        }

        /// <summary>
        /// The two cases differ only in the first record saved, so any difference in the second
        /// result comes from that saved header.
        /// </summary>
        [Theory]
        [InlineData("Q0190 Code=Q0 Name=Q0 2.U_Code=-1 2.U_Name=通用",
            "Q0190 added: Code=Q0 Name=Q0 | 2: U_Code=-1 U_Name=通用 | 3: U_ObjType=13")]
        [InlineData("Q0190 Code=G1 Name=G 2.U_Code=-1", "Q0190 added: Name=x | 3: U_ObjType=13")]
        public void GroupWithoutCodeTakesTheSavedGenericGroup(string saved, string expected)
        {
            // Host.Add saves only the header row, into the list for Q0190 that the next record's
            // header gate queries.
            var host = new Host();
            // Only the prefix is checked, because this line just stores a record for the next one.
            Assert.StartsWith("Q0190 added:", host.Add(saved));
            Assert.Equal(expected, host.Add("Q0190 Name=x 3.U_ObjType=13"));
        }
    }
}
