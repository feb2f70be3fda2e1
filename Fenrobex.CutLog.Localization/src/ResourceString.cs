using System;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Collections.Generic;

namespace Fenrobex.CutLog.Localization
{
	/// <summary>
	/// Gets resource strings.
	/// </summary>
	public sealed class ResourceString
	{
		#region Static File Methods

		private static ResourceString instance;
		static Dictionary<int, string> rsStrings;
		static System.Resources.ResourceManager rm;
		static bool translate = false;

		/// <summary>
		/// Gets singleton instance object.
		/// </summary>
		/// <returns></returns>
		public static ResourceString GetInstance()
		{
			if(instance==null)
				instance=new ResourceString();
			return instance;
		}
		static ResourceString()
		{
			// Without an entry assembly (as in the forms designer) loading is skipped and
			// translate stays false, so every lookup returns null.
			if (Assembly.GetEntryAssembly() == null)
			{
				return;
			}

			rsStrings = new Dictionary<int, string>();
			LoadStrings();
			// Set only after a full load; if LoadStrings throws, the exception reaches the
			// first caller of this class.
			translate = true;
		}

		private ResourceString()
		{
		}

		/// <summary>
		/// Loads strings for a specified culture name.
		/// </summary>
		public static void LoadStrings()
		{
			// Throws if the static constructor returned early, since rsStrings is then still null.
			rsStrings.Clear();

			// Load the general language strings:
			string s = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localisation.dll");
			rm = new System.Resources.ResourceManager("Localisation.Resources", System.Reflection.Assembly.LoadFrom(s));

			// en-GB is loaded first as the fallback; the current culture below overwrites matching
			// IDs, so an ID missing there keeps its en-GB text.
			foreach (System.Collections.DictionaryEntry key_value in rm.GetResourceSet(new CultureInfo("en-GB"), true, true))
			{
				// Every resource key must parse as an integer, or int.Parse throws and the load
				// stops partway.
				rsStrings[int.Parse(key_value.Key.ToString())] = key_value.Value.ToString();
			}


			// Now overwrite them with custom function-specific language strings:
			foreach (System.Collections.DictionaryEntry key_value in rm.GetResourceSet(Thread.CurrentThread.CurrentCulture, true, true))
			{
				rsStrings[int.Parse(key_value.Key.ToString())] = key_value.Value.ToString();
			}
		}

		#endregion Static File Methods

		public string this[string stringID]
		{
			get { return GetString(stringID); }
		}

		public void WarningMessage(int stringID)
		{
			// The caption uses string 2.
			MessageBox.Show(GetString(stringID), GetString(2), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}



		public void InfoMessage(int stringID)
		{
			MessageBox.Show(GetString(stringID), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		public void ErrorMessage(int stringID)
		{
			MessageBox.Show(GetString(stringID), GetString(1), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public string this[int stringID]
		{
			get { return GetString(stringID); }
		}


		/// <summary>
		/// Gets a resource string mathing the specified identifier. If not found it returns null.
		/// </summary>
		/// <param name="id">An unique identifier for the string being localized.</param>
		/// <returns></returns>
		public static string GetString(string id)
		{
			if (!translate)
			{
				return null;
			}

			if (rm == null)
			{
				LoadStrings();
			}

			string ret = null;
			int intId = 0;
			// A non-numeric id yields null rather than throwing; "0012" and "12" find the same
			// entry.
			bool found = Int32.TryParse(id, out intId);
			if (found && rsStrings.ContainsKey(intId))
			{
				ret = rsStrings[intId];
			}
			return ret;
		}


		/// <summary>
		/// Gets a resource string mathing the specified identifier. If not found it returns null.
		/// </summary>
		/// <param name="id">An unique identifier for the string being localized.</param>
		/// <returns></returns>
		public static string GetString(int id)
		{
			if (!translate)
			{
				return null;
			}
			
			if (rm == null)
			{
				LoadStrings();
			}

			string ret = null;
			if (rsStrings.ContainsKey(id))
			{
				ret = rsStrings[id];
			}
			return ret;
		}

		public static void SetLanguage(string cultureName)
		{
			CultureInfo c = new CultureInfo(cultureName);
			// Both cultures are set so formatting and resource lookup agree before the strings are
			// reloaded.
			Thread.CurrentThread.CurrentCulture = c;
			Thread.CurrentThread.CurrentUICulture = c;
			LoadStrings();
		}

	}
}
