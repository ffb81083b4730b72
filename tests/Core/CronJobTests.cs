using System;
using ValteTra.Core.Common.Cron;
using Xunit;

namespace ValteTra.Tests.Core
{
    public class CronJobTests
    {
        [Theory]
        [InlineData("*", 17, true)]
        [InlineData("17", 17, true)]
        [InlineData("*/15", 30, true)]
        [InlineData("*/15", 31, false)]
        [InlineData("1-10/3", 7, true)]
        [InlineData("1-10/3", 8, false)]
        [InlineData("1-10/3", 13, false)]
        [InlineData("x", 17, false)]
        public void MinuteFieldMatches(string minute, int atMinute, bool expected)
        {
            var job = new DlCronJob(minute, "*", "*", "*", "*", "triggerMessageHandling");

            Assert.Equal(expected, job.CheckExecution(new DateTime(2026, 12, 13, 10, atMinute, 0)));
        }

        [Fact]
        public void EveryFieldMustMatch()
        {
            var at = new DateTime(2026, 12, 13, 10, 30, 0);

            Assert.True(new DlCronJob("30", "10", "13", "12", "Sun", "x").CheckExecution(at));
            Assert.False(new DlCronJob("30", "11", "13", "12", "*", "x").CheckExecution(at));
            Assert.False(new DlCronJob("30", "10", "*", "*", "x", "x").CheckExecution(at));
            Assert.False(new DlCronJob("30", "10", "*", "*", "Mon", "x").CheckExecution(at));
            Assert.True(new DlCronJob("30", "10", "*", "*", "Mon,Sun", "x").CheckExecution(at));
        }
    }
}
