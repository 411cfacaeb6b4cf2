/*
 * Checks the renteNex error types. These include z4exResult carrying a work description, tables
 * and a method stack across an XML round trip, the z4exC and z4exCT exception layers, and the
 * flattened service results z4WSResult and Z4Result. Expected messages are the library's Korean
 * texts, some followed by a code line naming the e_se member. The class is in the renteNex
 * collection, so xUnit runs it one after another with the other renteNex test classes.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace renteNex.Tests
{
    [Collection("renteNex")]
    public class ErrorTests
    {
        [Fact]
        public void ErrorResultTravelsAsXml()
        {
            var rv = z4exResult.Create("Job26", e_se.Work_XmlDeserialize, "f.xml");
            var dt = new DataTable("T26");
            dt.Columns.Add("N", typeof(int));
            dt.Rows.Add(4);
            rv.AddTable(dt);
            rv.StackPush("Inner26");
            // ThrowNormal(true, …) throws the result itself; R_Work1 comes from the work given to
            // Create, and the message comes from the CantLoadFile arguments.
            var thrown = Assert.Throws<z4exResult>(() => rv.ThrowNormal(true, e_se.CantLoadFile, "x.xml"));
            Assert.Equal("XML파일 f.xml을 해석합니다.\r\n[code:renteNex.e_se.Work_XmlDeserialize]", thrown.R_Work1);
            Assert.Equal("Inner26", thrown.R_MethodName2);
            // The trace lists the pushed method names first, then the work line followed by the
            // job name.
            Assert.Equal("Inner26" + Environment.NewLine + "XML파일 f.xml을 해석합니다. - Job26" + Environment.NewLine, thrown.R_StackTraceZ4);

            var client = z4exResult.Create("Client26");
            // SerializeCoreToString turns rv into XML. ThrowServer on another result rebuilds it
            // and throws, marking the error as server work and keeping the table.
            var got = Assert.Throws<z4exResult>(() => client.ThrowServer(rv.SerializeCoreToString(), e_se.Empty));
            Assert.Equal("서버 작업", got.R_ExceptionType);
            Assert.Equal("파일 x.xml의 로딩에 실패 했습니다.\r\n[code:renteNex.e_se.CantLoadFile]", got.R_ErrorMessage);
            Assert.Equal(4, got.GetDataTable(0).Rows[0]["N"]);
        }

        [Fact]
        public void ResultWithoutErrorOrWithForeignException()
        {
            var rv = z4exResult.Create(new LogChannel("t26"), "m");
            // With false, or with XML of a result that holds no error, neither call throws and
            // Error stays false.
            rv.ThrowNormal(false, e_se.CantLoadFile);
            rv.ThrowServer(z4exResult.Create("ok").SerializeCoreToString(), e_se.Empty);
            Assert.False(rv.Error);
            // Unreadable XML gives null from CreateCoreFromXML, but a plain Exception from
            // ThrowServer.
            Assert.Null(z4exResult.CreateCoreFromXML("<junk"));
            Assert.Equal("Fail To Deserialize z4exResultCore", Assert.Throws<Exception>(() => rv.ThrowServer("<junk", e_se.Empty)).Message);

            // A foreign exception is recorded as generic, and the message ends with that
            // exception's own text after a colon.
            rv.SetException(new IOException("disk"));
            Assert.True(rv.IsGenericEx());
            Assert.EndsWith(":disk", rv.R_ErrorMessageOnly);
        }

        [Fact]
        public void ExceptionKeepsItsSolution()
        {
            Assert.Equal(e_Z4ErrorSolution.Retry, new z4exC("k", e_Z4ErrorSolution.Retry, e_se.CantLoadFile, "a").EeErrorSolution);
        }

        [Fact]
        public void LayeredExceptionsKeepOrMarkTheLayer()
        {
            var io = new IOException("disk");
            var low = new z4exC("low", io);
            // Wrapping a non-library exception gives GenericEx and keeps the original.
            Assert.Equal(e_Z4ErrorCode.GenericEx, low.ErrorCode);
            Assert.Same(io, low.ExForGeneric);
            // When the name matches the exception's own, MakeContinueException marks it Continue.
            // From another layer, such as up, it wraps the exception as inner with
            // ErrorOnLowLayer.
            Assert.Equal(e_se.Continue, ((z4exC)z4exC.MakeContinueException(low, "low")).EeStrErrorCode);
            var up = (z4exC)z4exC.MakeContinueException(low, "up");
            Assert.Equal(e_se.ErrorOnLowLayer, up.EeStrErrorCode);
            Assert.Same(low, up.InnerException);

            // Throw with false returns null instead of throwing.
            Assert.Null(z4exCT.Throw(false, "k", e_se.CantLoadFile));
            var t = z4exCT.MakeContinueException(io, "k", e_Z4ErrorCode.LoadIni);
            // An exception that is already of this kind is returned unchanged.
            Assert.Same(t, z4exCT.MakeContinueException(t, "k", e_Z4ErrorCode.LoadIni));
            Assert.Equal("파일 a.ini의 로딩에 실패 했습니다.", new z4exCT(true, "k", e_Z4ErrorCode.LoadIni, null, e_se.CantLoadFile, "a.ini").Message);
            // Throwing with a foreign exception raises the generic base type with
            // GenericExMessage.
            var generic = Assert.Throws<z4exT<e_Z4ErrorCode, e_se>>(() => z4exCT.Throw(true, "k", io));
            Assert.Equal(e_se.GenericExMessage, generic.StrErrorCode);
        }

        [Fact]
        public void ServiceResultsFlattenTheChain()
        {
            var ws = new z4WSResult();
            ws.SetException2(new IOException("boom"), "svc");
            Assert.True(ws.Error);
            // The chain is flattened into parallel arrays: index 0 is the Continue wrapper with no
            // parameters, and index 1 is the generic error holding the message.
            Assert.Equal(new[] { (int)e_Z4SvrErrorCode.Continue, (int)e_Z4SvrErrorCode.GenericEx }, ws.ExSvrErrorCodes);
            Assert.Equal(new[] { (int)e_sv.Continue, (int)e_sv.GenericExMessage }, ws.ExSvrStrings);
            Assert.Equal("boom", ws.ExParams[1][0]);
            Assert.Empty(ws.ExParams[0]);

            var r = new Z4Result("1", "k");
            // Z4Result keeps the message as ErrorDesc and layers the given code over a GenericEx
            // inner exception.
            r.SetException2(new IOException("bad"), "k", e_Z4ErrorCode.LoadIni);
            Assert.Equal("bad", r.ErrorDesc);
            Assert.Equal(e_Z4ErrorCode.LoadIni, r.ExC.ErrorCode);
            Assert.Equal(e_Z4ErrorCode.GenericEx, ((z4exC)r.ExC.InnerException).ErrorCode);

            // The message is formatted from the pattern and its arguments: "a{0}" with 1 gives a1.
            Assert.Equal("a1", Assert.Throws<z4exception_old>(() => z4exception_old.Throw(true, "k", "a{0}", 1)).Message);
        }
    }
}
