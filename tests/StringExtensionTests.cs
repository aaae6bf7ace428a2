/*
 * Checks that ToInt, ToDateTime and ToNotNullString convert readable text and fall back to -1, 1
 * January 1900 and 未填写 when the text holds no value, null included.
 */
using Common;
using System;
using Xunit;

namespace RalbeNia.Tests
{
    public class StringExtensionTests
    {
        [Fact]
        public void ConvertsText()
        {
            Assert.Equal(42, "42".ToInt());
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), "2026-12-01 08:30:00".ToDateTime());
            Assert.Equal("张三", "张三".ToNotNullString());
        }

        [Fact]
        public void FallsBackWhenTheTextIsNoValue()
        {
            Assert.Equal(-1, "abc".ToInt());
            Assert.Equal(new DateTime(1900, 1, 1), "not a date".ToDateTime());
            Assert.Equal("未填写", "".ToNotNullString());
            Assert.Equal("未填写", ((string)null).ToNotNullString());
        }
    }
}
