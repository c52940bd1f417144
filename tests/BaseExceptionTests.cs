/*
 * Tests each job of BaseException as callers use it, capturing the console to see what the
 * Logger wrote.
 */
namespace CommonExceptions.Tests
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    using Xunit;

    /// <summary>
    /// Checks BaseException's error-number packing, message, cause, context and serialization by
    /// reading what its Logger writes. The constructor sends Console.Out into a StringWriter and
    /// Dispose restores the saved writer; xUnit builds a fresh instance per test and disposes it
    /// afterwards, so each test starts with an empty log.
    /// </summary>
    public class BaseExceptionTests : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter log = new StringWriter();

        public BaseExceptionTests()
        {
            Console.SetOut(log);
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }

        [Fact]
        public void ErrorNumberIsPackedWithoutLogging()
        {
            var e = new BaseException(5);
            // Error number 5 comes back with the top bit set, as 0x80000005.
            Assert.Equal(unchecked((int)0x80000005), e.ErrorCode);
            e.ErrorCode = 7;
            // Setting ErrorCode writes straight through to HResult.
            Assert.Equal(7, e.HResult);
            // Building from a number alone logs nothing.
            Assert.Equal("", log.ToString());
        }

        [Fact]
        public void NegativeErrorNumberWraps()
        {
            // An error number of -1 (0xFFFFFFFF) comes back as 0x7FFFFFFF, with the top bit
            // cleared.
            Assert.Equal(Int32.MaxValue, new BaseException(-1).ErrorCode);
        }

        [Fact]
        public void MessageIsLoggedAtInfo()
        {
            new BaseException(1, "disk full");
            Assert.Equal("INFO: disk full" + Environment.NewLine, log.ToString());
        }

        [Fact]
        public void CauseIsKeptAndLogged()
        {
            var inner = new InvalidOperationException("no space");
            var e = new BaseException(1, "disk full", inner);
            Assert.Same(inner, e.InnerException);
            // Message joins the text, a newline, the marker DetailErrorMessage and the cause's
            // message.
            Assert.Equal("disk full" + Environment.NewLine + "DetailErrorMessageno space", e.Message);
            Assert.Equal("INFO: disk full Cause: no space" + Environment.NewLine, log.ToString());
        }

        [Fact]
        public void ContextIsKept()
        {
            Assert.Equal("job 4", new BaseException(1, "m", "job 4").ContextData);
            // A message with context but no cause logs nothing.
            Assert.Equal("", log.ToString());
            var e = new BaseException(1, "m", "job 5", new Exception("c"));
            Assert.Equal("job 5", e.ContextData);
            Assert.Equal("m" + Environment.NewLine + "DetailErrorMessagec", e.Message);
            Assert.Contains("INFO: m Cause: c", log.ToString());
            e.ContextData = "job 6";
            Assert.Equal("job 6", e.ContextData);
        }

        [Fact]
        public void SerializedExceptionRestoresMessageAndCode()
        {
            var info = new SerializationInfo(typeof(BaseException), new FormatterConverter());
            var context = new StreamingContext();
            // GetObjectData fills the hand-built SerializationInfo, which then goes straight into
            // the serialization constructor with no formatter stream.
            new BaseException(9, "m", "ctx").GetObjectData(info, context);
            var e = new BaseException(info, context);
            Assert.Equal("m", e.Message);
            Assert.Equal(unchecked((int)0x80000009), e.ErrorCode);
            // Context data is not carried through this round trip.
            Assert.Null(e.ContextData);
        }
    }
}
