/*
 * Checks where IapLogger writes by redirecting Console.Out and Console.Error to string writers in
 * the constructor. Dispose puts the real streams back and turns logging on again, since LogEnabled
 * is static and would otherwise stay off for later tests. Info and warning messages go to standard
 * output, errors to standard error.
 */
using System;
using System.IO;
using App.Text;
using SDK_IAP;
using Xunit;

namespace SDK_IAP.Tests
{
    public class LoggerTests : IDisposable
    {
        private readonly TextWriter stdout = Console.Out;
        private readonly TextWriter stderr = Console.Error;
        private readonly StringWriter output = new StringWriter();
        private readonly StringWriter errors = new StringWriter();

        public LoggerTests()
        {
            Console.SetOut(output);
            Console.SetError(errors);
        }

        public void Dispose()
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
            IapLogger.LogEnabled = true;
        }

        [Fact]
        public void MessagesCarryThePrefix()
        {
            IapLogger.LogInfo("ready");
            IapLogger.LogWarning("slow");
            IapLogger.LogError("broken");
            Assert.Equal(StringTable.GetString105() + "ready" + Environment.NewLine + StringTable.GetString105() + "slow" + Environment.NewLine, output.ToString());
            Assert.Equal(StringTable.GetString105() + "broken" + Environment.NewLine, errors.ToString());
        }

        [Fact]
        public void DisabledLoggingKeepsOnlyErrors()
        {
            // With logging off, info and warning messages are dropped, but errors are still
            // written.
            IapLogger.LogEnabled = false;
            IapLogger.LogInfo("ready");
            IapLogger.LogWarning("slow");
            IapLogger.LogError("broken");
            Assert.Equal("", output.ToString());
            Assert.Contains("broken", errors.ToString());
        }

        [Fact]
        public void EmptyMessageIsReplacedWhole()
        {
            // Both an empty and a null message are replaced by getter 106 alone, without the 105
            // prefix.
            IapLogger.LogError("");
            IapLogger.LogInfo(null);
            Assert.Equal(StringTable.GetString106() + Environment.NewLine, errors.ToString());
            Assert.Equal(StringTable.GetString106() + Environment.NewLine, output.ToString());
        }
    }
}
