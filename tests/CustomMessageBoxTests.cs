using EzeScan.PluginUtils.Common;
using EzeScan.PluginUtils.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class CustomMessageBoxTests
	{
		/// <summary>
		/// Notes where the box stood before its saved layout was loaded
		/// </summary>
		private class ProbeBox : CustomMessageBox
		{
			public Point DesignedLocation;

			public ProbeBox(PluginSettings settings)
				: base(settings, new PluginLogger(new MemoryLog()))
			{
			}

			protected override void OnShown(EventArgs e)
			{
				DesignedLocation = Location;
				base.OnShown(e);
			}
		}

		private static PluginSettings NewSettings()
		{
			return new PluginSettings(new MemorySettings(), new PluginLogger(new MemoryLog()));
		}

		private static int Show(PluginSettings settings, Func<ProbeBox, bool> action, params Func<bool>[] steps)
		{
			using (ProbeBox box = new ProbeBox(settings))
			using (FormDriver driver = new FormDriver(new[] { FormDriver.OnMessageBox(b => action((ProbeBox)b)) }.Concat(steps).ToArray()))
			{
				int result = box.Show("Text", "Caption", new[] { "Yes", "No" });
				Assert.Equal(0, driver.StepsLeft);
				return result;
			}
		}

		[Fact]
		public void Show_offers_only_the_given_buttons_and_returns_the_clicked_index_or_minus_1()
		{
			PluginSettings settings = NewSettings();
			string[] shown = null;
			Assert.Equal(1, Show(settings, box =>
			{
				shown = FormDriver.AllControls(box).OfType<Button>().Where(b => b.Visible).Select(b => b.Text).ToArray();
				return true;
			}, FormDriver.Click("No")));
			Assert.Equal(new[] { "Yes", "No" }, shown);
			Assert.Equal(-1, Show(settings, box => { box.Close(); return true; }));
		}

		[Fact]
		public void Box_opens_where_it_was_left_and_at_its_designed_place_when_nothing_was_saved()
		{
			PluginSettings settings = NewSettings();
			Point designed = Point.Empty, first = Point.Empty, moved = Point.Empty, reopened = Point.Empty;
			Show(settings, box =>
			{
				designed = box.DesignedLocation;
				first = box.Location;
				moved = box.Location = box.Location + new Size(40, 30);
				return true;
			}, FormDriver.Click("Yes"));
			Show(settings, box => { reopened = box.Location; return true; }, FormDriver.Click("Yes"));
			Assert.Equal(designed, first);
			Assert.Equal(moved, reopened);
		}
	}
}
