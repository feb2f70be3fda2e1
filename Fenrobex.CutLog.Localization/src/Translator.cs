/*
 * Adds two design-time properties to controls, a numeric resource text ID and a translate flag,
 * and keeps them in two dictionaries keyed by control. Setting an ID also subscribes to the
 * control's TextChanged event. Each later text change looks up the shared ResourceString singleton
 * and replaces the text with the localized string. That happens only when the flag is on and a
 * string is found.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;

namespace Fenrobex.CutLog.Localization
{
	/// <summary>
	/// Provides a tag-base solution for resource translations.
	/// </summary>
	[ProvideProperty("ResourceTextID", typeof(Control))]

	[ProvideProperty("ResourceTranslation", typeof(Control))]
	[ToolboxItemFilter("System.Windows.Forms")]
	public class Translator : Component, IExtenderProvider
	{

		#region Fields

		/// <summary>
		/// Set while a control's text is being replaced, so the TextChanged raised by that
		/// assignment does not start another translation.
		/// </summary>
		private bool translating;
		private Dictionary<Control, int> locId;
		private Dictionary<Control, bool> resTrans;
		private ResourceString rs;

		private System.ComponentModel.Container components = null;


		#endregion

		#region Constructor

		/// <summary>
		/// Constructs the component.
		/// </summary>
		/// <param name="container">The component's container.</param>
		public Translator(System.ComponentModel.IContainer container)
		{
				///
				/// Required for Windows.Forms Class Composition Designer support
				///
				container.Add(this);
				InitializeComponent();

				locId = new Dictionary<Control, int>();
				resTrans = new Dictionary<Control, bool>();
				rs = ResourceString.GetInstance();
			}
			public Translator()
			{
				///
				/// Required for Windows.Forms Class Composition Designer support
				///
				InitializeComponent();

				locId = new Dictionary<Control, int>();
				resTrans = new Dictionary<Control, bool>();
				rs = ResourceString.GetInstance();
			}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
				if(disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
	
		#endregion

		#region Properties

		[DefaultValue(null)]
		[Description("Resource Text ID (string)")]
		public virtual string GetResourceTextID(Control ctl)
		{
			if (locId.ContainsKey(ctl))
			{
				// Pads the stored number to four digits, so an ID of 7 is shown as "0007".
				return string.Format("{0:0000}", locId[ctl]);
			}
			return null;
		}

		public virtual void SetResourceTextID(Control ctl, string resID)
		{
			if (resID != null && resID.Length > 0)
			{
				int intId = 0;
				// An ID that does not parse as an integer is stored as 0.
				Int32.TryParse(resID, out intId);
				locId[ctl] = intId;
				// Translation runs only when the text later changes, not at the moment the ID is
				// set.
				ctl.TextChanged += ctl_TextChanged;
			}
			else
			{
				locId.Remove(ctl);
			}
		}

		[DefaultValue(false)]
		[Description("Provide on resource translations")]
		public virtual bool GetResourceTranslation(Control ctl)
		{
			return resTrans.ContainsKey(ctl);
		}
		
		public virtual void SetResourceTranslation(Control ctl, bool doTranslation )
		{
			if (doTranslation)
			{
				resTrans[ctl] = true;
			}
			else
			{
				resTrans.Remove(ctl);
			}
		}

		#endregion

		#region Public methods


		public virtual bool CanExtend(object target)
		{
			return ((target is Control)
				|| (target is TabPage)
				|| (target is ToolStripButton)
				|| (target is ToolStripMenuItem));
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
 	 #endregion

		void ctl_TextChanged(object sender, EventArgs e)
		{
			if (this.translating)
				return;
			// Setting the flag before the call keeps the nested TextChanged from re-entering; it
			// is cleared afterwards.
			this.translating = true;
			doResourceTranslate((Control)sender);
			translating = false;
		}
		///<summary>
		/// Performs resource translation on a control.
		/// </summary>
		private void doResourceTranslate(Control ctl)
		{
			// Without an entry assembly, such as in a designer host, the text is left unchanged.
			if (Assembly.GetEntryAssembly() == null)
			{
				return;
			}

			bool doTrans = false;

			resTrans.TryGetValue(ctl, out doTrans);

			if (!doTrans)
				return;

			int resID=0;
			if (locId.TryGetValue(ctl, out resID))
			{
				string s = rs[resID];
				// A null result means the ID has no loaded string, and the current text is kept.
				if (s != null)
				{
					// A string Tag not starting with "@" is appended after a space, so "Save" with
					// Tag "(F2)" becomes "Save (F2)".
					if (ctl.Tag is string && !((string)ctl.Tag).StartsWith("@"))
					{
						s = string.Format("{0} {1}", s, ctl.Tag);
					}
					ctl.Text = s;
				}
			}
		}

		#region Public Methods

		/// <summary>
		/// Both indexers pass the lookup to the shared ResourceString instance.
		/// </summary>
		public string this[string stringID]
		{
			get
			{
				return rs[stringID];
			}
		}

		public string this[int stringID]
		{
			get
			{
				return rs[stringID];
			}
		}

		#endregion Public Methods

	}
}
