// clsInifile を KERNEL32.DLL の代わり (stubs/kernel32 の libkernel32ini.so、GeoMapLib.dll.config の dllmap) で試す
using System.IO;
using Xunit;

namespace GeoMapLib.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void GetValueAndSetValueReadAndWriteTheIniFile()
        {
            string path = Path.Combine(Shapes.TempDir(), "gps.ini");
            // Keys are written with and without spaces around '=', and one section has a Japanese
            // name; values come back with the spaces trimmed.
            File.WriteAllText(path, "; 設定\r\n[GPS]\r\nPort = /dev/ttyUSB0\r\nBaudRate=4800\r\n\r\n[表示]\r\n色=赤\r\n");
            var ini = new clsInifile(path);

            Assert.Equal("/dev/ttyUSB0", ini.getValue("GPS", "Port", "none"));
            Assert.Equal("赤", ini.getValue("表示", "色", ""));
            // A missing key or missing section gives the default.
            Assert.Equal("none", ini.getValue("GPS", "Parity", "none"));
            Assert.Equal("none", ini.getValue("ログ", "Port", "none"));

            // 書き換え、セクションへの追加、新しいセクション: 読み戻せて、ほかの行はそのまま
            Assert.NotEqual(0, ini.setValue("GPS", "BaudRate", "9600"));
            // Section names match regardless of case: "gps" adds Parity to [GPS], as the file
            // content below shows.
            Assert.NotEqual(0, ini.setValue("gps", "Parity", "0"));
            Assert.NotEqual(0, ini.setValue("ログ", "フォルダ", "/tmp/ログ"));
            Assert.Equal("9600", ini.getValue("GPS", "BaudRate", ""));
            Assert.Equal("0", ini.getValue("GPS", "Parity", ""));
            Assert.Equal("/tmp/ログ", ini.getValue("ログ", "フォルダ", ""));
            // A new key goes to the end of its section, before the blank line, a new section goes
            // to the end of the file, and other lines keep their text.
            Assert.Equal("; 設定\r\n[GPS]\r\nPort = /dev/ttyUSB0\r\nBaudRate=9600\r\nParity=0\r\n\r\n[表示]\r\n色=赤\r\n"
                + "[ログ]\r\nフォルダ=/tmp/ログ\r\n", File.ReadAllText(path));

            // ファイルが無くなっていれば作る
            File.Delete(path);
            // setValue recreates the deleted file holding only the written section and key.
            Assert.NotEqual(0, ini.setValue("GPS", "Port", "/dev/ttyS0"));
            Assert.Equal("[GPS]\r\nPort=/dev/ttyS0\r\n", File.ReadAllText(path));
        }
    }
}
