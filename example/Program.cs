/*
 * Prints each public field of a new PCInfo as a name: value line.
 */
using System;
using scriptLibrary;

namespace example
{
	class Program
	{
		static void Main()
		{
			PCInfo info = new PCInfo();
			foreach (var field in typeof(PCInfo).GetFields())
				Console.WriteLine(field.Name + ": " + field.GetValue(info));
		}
	}
}
