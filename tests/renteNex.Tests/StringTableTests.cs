/*
 * Tests the renteNex string tables and enum helpers. _st looks up texts by enum member or by type
 * and member name, formats them, and saves and reloads each table. GEI and GEIT read attribute
 * parameters on enum members. z4en, z4EnumConverter and EnumGroupT map members to names and keep
 * sets of them as comma-led strings. All tests share _st's static state, so the renteNex
 * collection runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace renteNex.Tests
{
    [Collection("renteNex")]
    public class StringTableTests
    {
        [Fact]
        public void TextByEnumKey()
        {
            // _s puts the argument into the table text's {0}.
            Assert.Equal("파일 a.xml의 로딩에 실패 했습니다.", _st._s(e_se.CantLoadFile, "a.xml"));
            Assert.Equal("내부 작업", _st._sto("renteNex.e_ss", "EX_RCT_Async"));
            // Set changes the text in memory only, and _sto formats the new text, so 5 goes into
            // {0}.
            _st.Set(e_sv.TimeOut, "{0}초 초과");
            Assert.Equal("5초 초과", _st._sto("renteNex.e_sv", "TimeOut", 5));
            // Only the e_ss table is saved and reloaded, so the e_sv text set above is not
            // written.
            _st.Save<e_ss>();
            _st.Load<e_ss>();
            Assert.Equal("세부 작업", _st._s(e_ss.EX_Work2));
        }

        [Fact]
        public void SaveKeepsTextsSetSinceLoad()
        {
            // A fresh Guid makes the text unique. Reading it back after Load shows that Save wrote
            // the file Load reads.
            string text = "새 구매자 " + Guid.NewGuid();
            _st.Set(e_sl.NewBuyer, text);
            _st.Save<e_sl>();
            _st.Load<e_sl>();
            Assert.Equal(text, _st._s(e_sl.NewBuyer));
        }

        [Fact]
        public void MissingKeysTypesAndPlainText()
        {
            // A member with no text gives a fallback message that names the type, the member and
            // the arguments joined by commas. It does not throw.
            Assert.Equal("no string key - [code:renteNex.e_sl][value:NewOrder]-parameter:[a,1]", _st._s(e_sl.NewOrder, "a", 1));
            Assert.Equal("no string key - [code:renteNex.e_sl][value:NewOrder]-parameter:[]", _st._s(e_sl.NewOrder));
            // Without parameters the text is not formatted, so its braces stay.
            Assert.Equal("파일 {0}의 로딩에 실패 했습니다.", _st._s(e_se.CantLoadFile));
            // When the first argument is a plain string, _s formats that string itself.
            Assert.Equal("x1", _st._s("x{0}", 1));
            // An unknown type name gives a fallback text, but an unknown member of a known type
            // throws.
            Assert.Equal("no string type [a.b] - value[c]", _st._sto("a.b", "c"));
            Assert.Throws<ArgumentException>(() => _st._sto("renteNex.e_se", "NoSuchMember"));
        }

        [Fact]
        public void InitThrowsOnFirstMissingTable()
        {
            string exe = ZalnoRel.GetExeDir();
            // The name ends with a separator so that the concatenations below form file paths.
            string dir = Path.Combine(Path.GetTempPath(), "rn-init-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string f in Directory.GetFiles(exe, "*.dll"))
                    File.Copy(f, dir + Path.GetFileName(f));
                // Every table except e_sl is copied, so e_sl is the one that fails. The expected
                // text has its full path and then the error code on a second line.
                foreach (string t in new[] { "se", "ss", "sv", "sg" })
                    File.Copy(exe + "renteNex.e_" + t + "_kr.xml", dir + "renteNex.e_" + t + "_kr.xml");

                Assert.Equal("파일 " + dir + "renteNex.e_sl_kr.xml의 로딩에 실패 했습니다.\r\n[code:renteNex.e_se.CantLoadFile]",
                    InitProbe.RunIn(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ParametersOnEnumMembers()
        {
            // GetAsString returns the text behind a member's parameter, not the key. The next
            // assertion shows that such a parameter is an e_ss key.
            Assert.Equal("서버 작업", GEI.GetAsString(e_z4exResultCoreType.Server, 0));
            Assert.Equal(e_ss.EX_RCT_Async, GEIT.GetParameter<GEI, e_z4exResultCoreType>(e_z4exResultCoreType.Async, 0));
            Assert.True(GEIT.IsHasAttrClass<ITEMAttribute, e_G_ITEM_SOURCE>(e_G_ITEM_SOURCE.K));
            Assert.Equal(_st._s(e_sg.E_G_ITEM_SOURCE_K), ITEMAttribute.GetCaption(e_G_ITEM_SOURCE.K));
            Assert.Equal("메인 프로그램 실행", z4errorAttribute.GetErrorName(e_Z4ErrorCode.ExcuteMainExe));
            // One CRLF-ended line per solution. Neither solution key has a text, so both lines are
            // the missing-key fallback.
            Assert.Equal("no string key - [code:renteNex.e_se][value:SOL_ReStart]-parameter:[]\r\n"
                       + "no string key - [code:renteNex.e_se][value:SOL_Reinstall]-parameter:[]\r\n",
                z4errorAttribute.GetSolution(e_Z4ErrorCode.ExcuteMainExe));
        }

        [Fact]
        public void ParameterIndexPastEndAndMissingAttribute()
        {
            // Past the last parameter, GetParameter gives an empty string while GetObjParameter
            // throws. For a member without ITEMAttribute, GetAttrClass gives null and GetParameter
            // throws.
            Assert.Equal(string.Empty, GEI.GetParameter(e_z4exResultCoreType.Normal, 1));
            Assert.Throws<IndexOutOfRangeException>(() => GEI.GetObjParameter(typeof(e_z4exResultCoreType), "Normal", 1));
            Assert.Null(GEIT.GetAttrClass<ITEMAttribute, e_z4exResultCoreType>(e_z4exResultCoreType.Normal));
            Assert.Throws<NullReferenceException>(() => GEIT.GetParameter<ITEMAttribute, e_z4exResultCoreType>(e_z4exResultCoreType.Normal, 0));
        }

        [Fact]
        public void EnumStringTablesAndSets()
        {
            Assert.Equal(e_Z4ErrorSolution.Retry, z4en<e_Z4ErrorSolution>.StE("Retry"));
            Assert.Equal("Update", z4en<e_Z4ErrorSolution>.EtS(e_Z4ErrorSolution.Update));
            Assert.True(z4en<e_Z4ErrorSolution>.IsE(e_Z4ErrorSolution.Retry, "Retry"));
            Assert.Equal(e_sl.NewOrder, z4EnumConverter<e_sl>.Default.Get("NewOrder"));
            Assert.Equal("NewBuyer", z4EnumConverter<e_sl>.Default.Get(e_sl.NewBuyer));

            var set = new EnumGroupT<e_Z4ErrorSolution>();
            set.Add(e_Z4ErrorSolution.Retry);
            set.Add(e_Z4ErrorSolution.Update);
            // Adding a member that is already present changes nothing. Set with false removes the
            // member, and the order of adding is kept.
            set.Add(e_Z4ErrorSolution.Retry);
            set.Set(e_Z4ErrorSolution.ReStart, true);
            set.Set(e_Z4ErrorSolution.Retry, false);
            Assert.Equal(",Update,ReStart", set.ToString());
            Assert.Equal(new List<e_Z4ErrorSolution> { e_Z4ErrorSolution.Update, e_Z4ErrorSolution.ReStart }, new EnumGroupT<e_Z4ErrorSolution>(set.ToString()).GetAll());
            // The result is 6 while the set holds two members, so the set's entries are not what
            // is counted.
            Assert.Equal(6, set.GetEnumCount());
        }

        [Fact]
        public void UnknownNamesAndTextSets()
        {
            // The two lookups fail differently: the converter throws Exception with the type and
            // name in its message, and StE throws KeyNotFoundException.
            Assert.Contains("renteNex.e_sl에 'Nope'", Assert.Throws<Exception>(() => z4EnumConverter<e_sl>.Default.Get("Nope")).Message);
            Assert.Throws<KeyNotFoundException>(() => z4en<e_sl>.StE("Nope"));
            string group = GEI.EG_Add(GEI.EG_Add(",NONE", "Retry"), "Update");
            // EG_IsOnly ignores the NONE entry. It is false when the group holds a member that is
            // not passed.
            Assert.True(GEI.EG_IsOnly(group, e_Z4ErrorSolution.Retry, e_Z4ErrorSolution.Update));
            Assert.False(GEI.EG_IsOnly(group, e_Z4ErrorSolution.Retry));
            Assert.Equal(",NONE,Update", GEI.EG_Remove(group, "Retry"));
        }

        [Fact]
        public void SetsMatchWholeMemberNames()
        {
            // Names match whole. FailChange is not found inside FailChangeRow, and removing it
            // while it is absent changes nothing.
            var set = new EnumGroupT<e_se>(",FailChangeRow,GenericEx");
            Assert.False(set.Contain(e_se.FailChange));
            set.Remove(e_se.FailChange);
            set.Add(e_se.FailChange);
            Assert.Equal(",FailChangeRow,GenericEx,FailChange", set.ToString());
            set.Remove(e_se.FailChangeRow);
            Assert.Equal(",GenericEx,FailChange", set.ToString());
            Assert.False(GEI.EG_Is(",FailChangeRow", "FailChange"));
            Assert.Equal(",FailChangeRow", GEI.EG_Remove(",FailChangeRow,FailChange", "FailChange"));
        }
    }
}
