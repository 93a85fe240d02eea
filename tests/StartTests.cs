/*
 * Checks start-up behaviour: the culture chosen at start, setting defaults, and the main window
 * opening. The culture test runs in a fresh temporary directory, so no culture file exists at
 * first, and it restores the working directory afterwards.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using CytaVo;
using Xunit;

public class StartTests
{
	[Fact]
	public void LanguageChosenInTheChooserIsTheLanguageOfTheNextStart()
	{
		string old = Environment.CurrentDirectory;
		// The new, empty directory gives StartCulture no saved file, so it returns the English
		// default.
		Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
		try
		{
			Assert.Equal("en", Program.StartCulture());
			using (Installer_Dialog.Form1 form = new Installer_Dialog.Form1())
			{
				Ui.Click(form, "Form1_Load");
				Ui.Get<ComboBox>(form, "combo_language").SelectedIndex = 1;
				Ui.Click(form, "bu_accept_Click");
			}
			Assert.Equal("es", Program.StartCulture());
			// A BinaryWriter stores "fr" as a length-prefixed string, the same layout the chooser
			// wrote; StartCulture still answers "en".
			using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine("culture", "culture.data"))))
			{
				writer.Write("fr");
			}
			Assert.Equal("en", Program.StartCulture());
		}
		finally
		{
			Environment.CurrentDirectory = old;
		}
	}

	[Fact]
	public void EverySettingDefaultReadsAsItsType()
	{
		foreach (SettingsProperty property in new Settings().Properties)
		{
			// Each setting's default must deserialize to its declared type.
			Assert.IsType(property.PropertyType, new SettingsPropertyValue(property).PropertyValue);
		}
		Assert.Equal(121.1f, (float)new SettingsPropertyValue(new Settings().Properties["fo_temperature_reference"]).PropertyValue);
	}

	[Fact]
	public void MainWindowOpensWithoutAnErrorBox()
	{
		Main_Window window = null;
		// Ui.Run returns the texts of any modal box, so an empty list means none opened.
		Assert.Empty(Ui.Run(() => window = Ui.MainWindow()));
		Assert.Equal("Index", Ui.Get<DataGridView>(window, "DataGrid").Columns[0].HeaderText);
		window.Hide();
	}
}
