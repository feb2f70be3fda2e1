using System.Windows.Forms;
using Fenrobex.CutLog.Localization;
using Xunit;

namespace Fenrobex.Tests
{
	// ResourceString is static: its tests share one collection, so they never run in parallel.
	[Collection("ResourceString")]
	public class ResourceStringTests
	{
		[Fact]
		public void LookupByNumberOrTextFallsBackToEnglish()
		{
			ResourceString.SetLanguage("en-GB");
			Assert.Equal("Cut", ResourceString.GetString(3));
			Assert.Equal("Cut", ResourceString.GetString("0003"));
			Assert.Null(ResourceString.GetString("cut"));
			Assert.Null(ResourceString.GetString(99));

			ResourceString.SetLanguage("hu-HU");
			Assert.Equal("Vágás", ResourceString.GetString(3));
			Assert.Equal("Figyelmeztetés", ResourceString.GetString(2));

			ResourceString.SetLanguage("de-DE");
			Assert.Equal("Cut", ResourceString.GetString(3));
		}
	}

	[Collection("ResourceString")]
	public class TranslatorTests
	{
		[Fact]
		public void TextChangeIsTranslatedWithTagAppended()
		{
			ResourceString.SetLanguage("hu-HU");
			Translator translator = new Translator();
			Label cut = new Label { Tag = "(mm)" };
			Label tagged = new Label { Tag = "@name" };
			Label untranslated = new Label();
			foreach (Label label in new[] { cut, tagged, untranslated })
			{
				translator.SetResourceTextID(label, "0003");
			}
			translator.SetResourceTranslation(cut, true);
			translator.SetResourceTranslation(tagged, true);

			cut.Text = tagged.Text = untranslated.Text = "Cut";

			Assert.Equal("Vágás (mm)", cut.Text);
			Assert.Equal("Vágás", tagged.Text);
			Assert.Equal("Cut", untranslated.Text);
		}
	}
}
