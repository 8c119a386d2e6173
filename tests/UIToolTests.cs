using Xunit;

namespace Tests
{
	public class UIToolTests
	{
		[Fact]
		public void LabelNumbersAndTimesFollowTheGamesFormats()
		{
			string day = Localization.instance.Get("day");
			string hour = Localization.instance.Get("hour");
			string minute = Localization.instance.Get("minute");

			Assert.Equal("1,234,567", UITool.getLongToString(1234567L));
			Assert.Equal("-5,000", UITool.getLongToString(-5000));

			// Countdowns in seconds: days come first from one day on; OnlyHour keeps counting hours.
			Assert.Equal("00:10:05", UITool.TimeToString(605));
			Assert.Equal("1" + day + " 01:01:01", UITool.TimeToString(90061));
			Assert.Equal("00:00:00", UITool.TimeToString(-3));
			Assert.Equal("25:01:01", UITool.TimeToStringOnlyHour(90061));

			// Minutes: type 0 names every unit from the largest, type 1 only the largest.
			Assert.Equal("1" + day + "1" + hour + "30" + minute, UITool.TimeToStringMinute(1530, 0));
			Assert.Equal("2" + hour + "0" + minute, UITool.TimeToStringMinute(120, 0));
			Assert.Equal("45" + minute, UITool.TimeToStringMinute(45, 0));
			Assert.Equal("1" + day, UITool.TimeToStringMinute(1530, 1));
			Assert.Equal("2" + hour, UITool.TimeToStringMinute(150, 1));
			Assert.Equal("0" + minute, UITool.TimeToStringMinute(-4, 1));
		}
	}
}
