/*
 * Collects machine identity fields from a fixed INI file, plus a language and country pair taken
 * from a locale id that a DLL returns when loaded by reflection. The constructor resolves both
 * program-files folders first, because getCurrentLocaleId builds its DLL paths from them. It then
 * reads each key through getINIValue and splits the locale id.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace scriptLibrary
{
	public class PCInfo
	{
		public string brand, subBrand, buildId, model, productNumber, serialNumber, isoCountry, lang, country;
		private string programFiles, programFilesx86;
        public PCInfo()
		{
			programFiles = Environment.ExpandEnvironmentVariables("%ProgramFiles%");
			programFilesx86 = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
			string RSFile = @"C:\hp\bin\RstonePost.ini";
            brand = this.getINIValue(RSFile, "PCBRAND=");
			subBrand = this.getINIValue(RSFile, "PCSUBBRAND=");
			buildId = this.getINIValue(RSFile, "BUILD_ID=");
			model = this.getINIValue(RSFile, "ModelNumber=");
			productNumber = this.getINIValue(RSFile, "ProductNumber=");
			serialNumber = this.getINIValue(RSFile, "SerialNumber=");
			isoCountry = this.getINIValue(RSFile, "ISO_COUNTRY=");
			string localeID = this.getCurrentLocaleId();
			// The locale id must have at least 5 characters, such as "en-US", which gives lang
			// "en" and country "US"; a shorter id makes Substring throw.
			lang = localeID.Substring(0, 2);
			country = localeID.Substring(3, 2);
        }
        public string getINIValue(string RSFile, string searchStr)
		{
			string result = "";
			try
			{
                if (File.Exists(RSFile))
				{
					FileInfo fi = new FileInfo(RSFile);
					StreamReader sr = fi.OpenText();
					// Wrapping the text in CRLF lets a key on the first line match "\n" and gives
					// a value on the last line a line end.
					string rstoneStr1 = "\r\n" + sr.ReadToEnd() + "\r\n";
					sr.Close();
					string rstoneStr2 = rstoneStr1.ToLowerInvariant();
					// The key match ignores case and starts a line; the value is cut from the
					// original text, so its casing is kept.
					int indexOf = rstoneStr2.IndexOf("\n" + searchStr.ToLowerInvariant()) + 1;
					// IndexOf gives -1 when the key is missing, which the +1 turns into 0. For
					// example, with "\r\nPCBRAND=X\r\n", indexOf is 2 and lineEnd is 11, so the
					// cut takes 1 character from 10, giving "X".
					if (indexOf>0)
                    {
						int lineEnd = rstoneStr1.IndexOf("\r\n", indexOf);
						if (lineEnd>0)
                        {
							result = rstoneStr1.Substring(indexOf + searchStr.Length, lineEnd - indexOf - searchStr.Length);
                        }
                    }
				}
				return result;
			}
			catch (Exception err)
			{
				// A read error is shown to the user, and the empty default is returned.
				MessageBox.Show(err.Message);
				return result;
			}
        }
        public string getCurrentLocaleId()
        {
            string myLocaleId = "en-US";
			string dllPath = @"\MellaDor\HP ASL\checkmui.dll";

			try
			{
				// The ProgramFiles copy is tried first and the x86 copy only after any failure. If
				// both fail, the id stays "en-US".
				Assembly asm = Assembly.LoadFrom(programFiles + dllPath);
				Type classType = asm.GetType("com.hp.cpc.checkMUI");
				object classInstance = Activator.CreateInstance(classType);
				MethodInfo method = classInstance.GetType().GetMethod("GetLangCountryCode");
				myLocaleId = method.Invoke(classInstance, null).ToString();
			}
			catch
            {
				try
                {
					Assembly asm = Assembly.LoadFrom(programFilesx86 + dllPath);
					Type classType = asm.GetType("com.hp.cpc.checkMUI");
					object classInstance = Activator.CreateInstance(classType);
					MethodInfo method = classInstance.GetType().GetMethod("GetLangCountryCode");
					myLocaleId = method.Invoke(classInstance, null).ToString();
				}
				catch (Exception)
                {
                }
            }

			return myLocaleId;
		}

	}
}
