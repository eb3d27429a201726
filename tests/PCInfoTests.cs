using System.IO;
using scriptLibrary;
using Xunit;

namespace tests
{
	public class PCInfoTests
	{
		static string tempFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void getINIValueReadsKeys()
		{
			string file = tempFolder() + "a.ini";
			File.WriteAllText(file, "[Main]\r\nPCBRAND=HP\r\nModelNumber=Ab-1\r\nISO_COUNTRY=FR\r\n");
			PCInfo info = new PCInfo();
			Assert.Equal("HP", info.getINIValue(file, "PCBRAND="));
			Assert.Equal("Ab-1", info.getINIValue(file, "modelnumber="));
			Assert.Equal("", info.getINIValue(file, "BUILD_ID="));
			Assert.Equal("", info.getINIValue(file + "x", "PCBRAND="));
		}

		[Fact]
		public void getINIValueReadsFirstLastAndExactKey()
		{
			string file = tempFolder() + "a.ini";
			File.WriteAllText(file, "PCBRAND=HP\r\nXBUILD_ID=1\r\nBUILD_ID=2\r\nISO_COUNTRY=FR");
			PCInfo info = new PCInfo();
			Assert.Equal("HP", info.getINIValue(file, "PCBRAND="));
			Assert.Equal("2", info.getINIValue(file, "BUILD_ID="));
			Assert.Equal("FR", info.getINIValue(file, "ISO_COUNTRY="));
		}
	}
}
