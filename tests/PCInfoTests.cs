/*
 * Tests PCInfo's INI key lookup, its constructor and its locale lookup. Each test makes its own
 * temp folder and writes an INI file or copies the checkMUI assembly into it. It then points the
 * current directory or the ProgramFiles variables at that folder before building a PCInfo.
 */
using System;
using System.Globalization;
using System.IO;
using scriptLibrary;
using Xunit;

namespace tests
{
	// These tests set the working folder and environment, so they stay in this one class.
	public class PCInfoTests
	{
		static string stub = typeof(com.hp.cpc.checkMUI).Assembly.Location;
		static string dllPath = @"\MellaDor\HP ASL\checkmui.dll";

		/// <summary>
		/// xUnit builds a new instance per test, so both ProgramFiles variables start unset each
		/// time.
		/// </summary>
		public PCInfoTests()
		{
			Environment.SetEnvironmentVariable("ProgramFiles", null);
			Environment.SetEnvironmentVariable("ProgramFiles(x86)", null);
		}

		static string tempFolder()
		{
			// The trailing slash lets tests append file names by plain concatenation.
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
			// Lookup ignores key case, and a missing key or a missing file gives an empty string.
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
			// XBUILD_ID comes first and contains the key, so expecting 2 shows that only a
			// whole-key match counts.
			Assert.Equal("2", info.getINIValue(file, "BUILD_ID="));
			Assert.Equal("FR", info.getINIValue(file, "ISO_COUNTRY="));
		}

		[Fact]
		public void constructorFillsFields()
		{
			string dir = tempFolder();
			// The backslashed name is appended to the temp folder, which becomes the current
			// directory below.
			File.WriteAllText(dir + @"C:\hp\bin\RstonePost.ini", "[Main]\r\nPCBRAND=HP\r\nPCSUBBRAND=Pav\r\nBUILD_ID=B1\r\nModelNumber=M1\r\nProductNumber=P1\r\nSerialNumber=S1\r\nISO_COUNTRY=AT\r\n");
			File.Copy(stub, dir + dllPath);
			Environment.CurrentDirectory = dir;
			Environment.SetEnvironmentVariable("ProgramFiles", dir);
			CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			PCInfo info = new PCInfo();
			Assert.Equal("HP Pav B1 M1 P1 S1 AT de DE", string.Join(" ", info.brand, info.subBrand, info.buildId, info.model, info.productNumber, info.serialNumber, info.isoCountry, info.lang, info.country));
		}

		[Fact]
		public void getCurrentLocaleIdTriesX86ThenDefault()
		{
			string dir = tempFolder();
			Environment.SetEnvironmentVariable("ProgramFiles", dir + "none/");
			Environment.SetEnvironmentVariable("ProgramFiles(x86)", dir);
			CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
			// With no checkmui.dll under either folder the result is en-US. Once the assembly is
			// copied under ProgramFiles(x86), the UI culture name comes back.
			Assert.Equal("en-US", new PCInfo().getCurrentLocaleId());
			File.Copy(stub, dir + dllPath);
			Assert.Equal("fr-FR", new PCInfo().getCurrentLocaleId());
		}
	}
}
