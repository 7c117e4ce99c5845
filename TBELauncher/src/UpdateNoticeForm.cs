/*
 * Release-notes dialog shown before an optional update. The constructor that takes version data
 * builds an HTML page into GlobalModule.UpdateHTML, and the Load handler gives that string to the
 * browser control, so construction must come before showing. The Update and Cancel buttons set the
 * dialog result. Closing copies the ignore checkbox into GlobalModule.IgnoreUpdate, which the
 * caller reads after ShowDialog returns to decide whether to write the skip file.
 */
using System;
using System.Configuration;
using Microsoft.Win32;
using System.Linq;
using System.Windows.Forms;
using System.Text;

namespace TBELauncher
{
	public partial class UpdateNoticeForm : Form
	{
		/// <summary>
		/// The logo address comes from the UpdateLogoURL app setting, with a built-in address used
		/// when the key is absent.
		/// </summary>
		private static readonly string TBEImage = ConfigurationManager.AppSettings["UpdateLogoURL"] ?? "http://www.product-site.example/images/tbelogo96.png";

		public UpdateNoticeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the controls exist before the page is built.
		/// </summary>
		public UpdateNoticeForm(TBEVersionInfo version) : this()
		{
			CreateWebPage(version);
		}


		/// <summary>
		/// Display the generated release notes in the browser control.
		/// </summary>
		/// <param name="sender">Object raising the event.</param>
		/// <param name="e">Event data.</param>
		private void UpdateNoticeForm_Load(object sender, EventArgs e)
		{
			webBrowser1.DocumentText = GlobalModule.UpdateHTML;
		}

		private void UpdateNoticeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs for Update, Cancel and the window close box alike, replacing the value set from
			// the skip file's existence.
			GlobalModule.IgnoreUpdate = chkIgnore.Checked;
		}

		private void CreateWebPage(TBEVersionInfo version)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<html>");
			sb.AppendLine("<head>");
			sb.AppendLine($"<title>TheBetEngine - Version {version.Latest}</title>");
			sb.AppendLine("</head>");
			sb.AppendLine("<body style=\"font-family:Arial,Sans-Serif; font-size=11pt;\">");
			sb.AppendLine($"<table width=\"100%\"><tr><td style=\"text-align:left; vertical-align:bottom;\"><img src=\"{TBEImage}\"</td><td style=\"font-size:24pt; text-align:right; vertical-align:bottom;\">New Release</td></tr></table>");
			sb.AppendLine("<hr>");
			sb.AppendLine($"<p>Version {version.Latest} of TheBetEngine has been released. Updating is recommended.</p>");

			sb.AppendLine("<p>&nbsp;</p>");

			// Each update entry becomes a heading followed by optional Additions, Fixes and
			// Changes lists, in list order; null or empty lists are skipped.
			if (version.Updates != null && version.Updates.Count > 0)
			{
				for (int i = 0; i < version.Updates.Count; i++)
				{
					if (version.Updates[i].From == "1.0.0.0")
					{
						sb.AppendLine($"<p style=\"font-family:Arial,Sans-Serif; font-size=13pt;\"><strong>Changes from all versions prior to version {System.Net.WebUtility.HtmlEncode(version.Updates[i].To)}</strong></p>");
					}
					else
					{
						sb.AppendLine($"<p style=\"font-family:Arial,Sans-Serif; font-size=13pt;\"><strong>Changes from version {System.Net.WebUtility.HtmlEncode(version.Updates[i].From)} to version {System.Net.WebUtility.HtmlEncode(version.Updates[i].To)}</strong></p>");
					}
					if (version.Updates[i].Additions != null && version.Updates[i].Additions.Count > 0)
					{
						sb.AppendLine("<p><strong>Additions</strong><br>");
						sb.AppendLine("<ol>");
						for (int j = 0; j < version.Updates[i].Additions.Count; j++)
						{
							// Text from the JSON is HTML-encoded so it displays literally.
							sb.AppendLine($"<li>{System.Net.WebUtility.HtmlEncode(version.Updates[i].Additions[j].Text)}</li>");
						}
						sb.AppendLine("</ol>");
						sb.AppendLine("</p>");
					}

					if (version.Updates[i].Fixes != null && version.Updates[i].Fixes.Count > 0)
					{
						sb.AppendLine("<p><strong>Fixes</strong><br>");
						sb.AppendLine("<ol>");
						for (int j = 0; j < version.Updates[i].Fixes.Count; j++)
						{
							sb.AppendLine($"<li>{System.Net.WebUtility.HtmlEncode(version.Updates[i].Fixes[j].Text)}</li>");
						}
						sb.AppendLine("</ol>");
						sb.AppendLine("</p>");
					}

					if (version.Updates[i].Changes != null && version.Updates[i].Changes.Count > 0)
					{
						sb.AppendLine("<p><strong>Changes</strong><br>");
						sb.AppendLine("<ol>");
						for (int j = 0; j < version.Updates[i].Changes.Count; j++)
						{
							sb.AppendLine($"<li>{System.Net.WebUtility.HtmlEncode(version.Updates[i].Changes[j].Text)}</li>");
						}
						sb.AppendLine("</ol>");
						sb.AppendLine("</p>");
						sb.AppendLine("<p>&nbsp;</p>");
					}
				}
			}

			sb.AppendLine("</body>");
			sb.AppendLine("</html>");

			GlobalModule.UpdateHTML = sb.ToString();
		}
	}
}
