// clsRs232c を機器の代わりの pty の組 (socat) で試す。テストホストには stubs/ptyioctl の libptyioctl.so が
// LD_PRELOAD される (GeoMapLib.Tests.csproj の runsettings)
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace GeoMapLib.Tests
{
    public class Rs232cTests
    {
        const string Gga = "$GPGGA,123519,3540.862,N,13946.016,E,1,08,0.9,40.1,M,36.7,M,,*4B";
        const string Rmc = "$GPRMC,123519,A,3540.862,N,13946.016,E,000.5,054.7,181226,,*1C";

        [Fact]
        public void OpenWriteAndReadNmeaLinesFromTheOtherEnd()
        {
            // With -d -d, socat links two ptys and prints each name on stderr as "PTY is <path>";
            // the loop reads until both are known.
            var socat = Process.Start(new ProcessStartInfo("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0")
                { UseShellExecute = false, RedirectStandardError = true });
            var rs = new clsRs232c();
            try
            {
                var ptys = new List<string>();
                while (ptys.Count < 2)
                {
                    string line = socat.StandardError.ReadLine();
                    Assert.NotNull(line);
                    Match m = Regex.Match(line, @"PTY is (\S+)");
                    if (m.Success) ptys.Add(m.Groups[1].Value);
                }
                // The second pty acts as the device; clsRs232c opens the first.
                var device = new SerialPort(ptys[1], 4800) { ReadTimeout = 5000, NewLine = "\r\n" };
                device.Open();

                // Running inside Dialogs.Answer catches any message box from clsRs232c;
                // Assert.Empty below requires there be none.
                var messages = Dialogs.Answer(() =>
                {
                    Assert.Equal(0, rs.open(ptys[0], 4800));
                    rs.setReadTimeOut(5000);

                    byte[] command = Encoding.ASCII.GetBytes("$PSRF103,00,00,01,01*25\r\n");
                    Assert.Equal(command.Length, rs.write(command, command.Length));
                    Assert.Equal("$PSRF103,00,00,01,01*25", device.ReadLine());

                    device.Write(Gga + "\r\n" + Rmc + "\r\n");
                    // With "\r\n" given the line comes back without it; without an argument the
                    // result keeps the '\r'.
                    Assert.Equal(Gga, rs.readLine("\r\n"));
                    Assert.Equal(Rmc + "\r", rs.readLine());

                    device.Write("$GPGSA,A,3*36\r\n");
                    var buff = new byte[15];
                    Assert.Equal(15, rs.read(buff, 15));
                    Assert.Equal("$GPGSA,A,3*36\r\n", Encoding.ASCII.GetString(buff));

                    // 頼んだ数より少なければ、読み込みのタイムアウトで 0 を返す
                    device.Write("$GP");
                    rs.setReadTimeOut(300);
                    // The short read runs on a task with a 5 s wait, so a hang fails the test
                    // instead of blocking it.
                    var shortRead = Task.Run(() => rs.read(buff, 10));
                    Assert.True(shortRead.Wait(5000));
                    Assert.Equal(0, shortRead.Result);
                    rs.setReadTimeOut(5000);

                    // 始まりの前の文字は捨て、終わりの "\r\n" までを受け取る
                    device.Write("3*36\r\n" + Gga + "\r\n" + Rmc + "\r\n");
                    byte[] block = null;
                    // Everything before "$GPRMC" is dropped, including the GGA line; block holds
                    // the rest of the RMC sentence without "\r\n", 62 - 6 = 56 bytes.
                    int n = rs.readBlockData(Encoding.ASCII.GetBytes("$GPRMC"), Encoding.ASCII.GetBytes("\r\n"), ref block);
                    Assert.Equal(Rmc.Substring(6), Encoding.ASCII.GetString(block));
                    Assert.Equal(Rmc.Length - 6, n);

                    Assert.Equal(0, rs.close());
                });
                Assert.Empty(messages);
                device.Close();
            }
            finally
            {
                // Cleanup runs even after a failed assertion: the port is closed, and socat is
                // killed and waited for.
                rs.close();
                socat.Kill();
                socat.WaitForExit();
            }
        }
    }
}
