/*
 * Checks the message lookups. AccessHelper's texts do not follow SqlServerHelper.tag, and they
 * equal SqlServerHelper's English-tag texts code by code. EthosHelper names device codes and shows
 * one message box for each code that has a text. SqlServerHelper.tag is static, so each fact sets
 * it back to "".
 */
using System;
using System.Linq;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    public class MessageTests
    {
        [Fact]
        public void LocalMessagesAreTheEnglishServerMessages()
        {
            SqlServerHelper.tag = "English";
            try
            {
                // The cast is by numeric value, so the two enums line up only because they share
                // values.
                foreach (AccessHelper.DataBaseErrorEnum code in Enum.GetValues(typeof(AccessHelper.DataBaseErrorEnum)))
                {
                    Assert.Equal(SqlServerHelper.DataBaseError((SqlServerHelper.DataBaseErrorEnum)code), AccessHelper.DataBaseError(code));
                }
                foreach (AccessHelper.InterFaceHint code in Enum.GetValues(typeof(AccessHelper.InterFaceHint)))
                {
                    Assert.Equal(SqlServerHelper.UserInterFaceInfo((SqlServerHelper.InterFaceHint)code), AccessHelper.UserInterFaceInfo(code));
                }
            }
            finally
            {
                // The finally block restores the tag even when an assertion fails.
                SqlServerHelper.tag = "";
            }
            // With the tag reset, AccessHelper still answers in English.
            Assert.Equal("Please Enter The Phone Number or Cellphone Number!", AccessHelper.UserInterFaceInfo(AccessHelper.InterFaceHint.enterInfo));
            // The undefined value 99 falls back to the unknown-error text, and 0 gives an empty
            // string.
            Assert.Equal("Unknown Error!", AccessHelper.DataBaseError((AccessHelper.DataBaseErrorEnum)99));
            Assert.Equal("", AccessHelper.UserInterFaceInfo(0));
        }

        [Fact]
        public void ServerMessagesFollowTheLanguageTag()
        {
            SqlServerHelper.tag = "";
            Assert.Equal("数据库内没有此系列产品!", SqlServerHelper.DataBaseError(SqlServerHelper.DataBaseErrorEnum.noSeriesError));
            Assert.Equal("请输入电话号码或手机号码!", SqlServerHelper.UserInterFaceInfo(SqlServerHelper.InterFaceHint.enterInfo));
            // Under the Spanish tag, UserInterFaceInfo answers in English, while DataBaseError
            // keeps the text given for the empty tag.
            SqlServerHelper.tag = "Spanish";
            Assert.Equal("No Data for Operation !", SqlServerHelper.UserInterFaceInfo(SqlServerHelper.InterFaceHint.DataEdit));
            Assert.Equal("未知错误!", SqlServerHelper.DataBaseError(SqlServerHelper.DataBaseErrorEnum.defaultError));
            SqlServerHelper.tag = "";
        }

        [Fact]
        public void DeviceCodesAreNamedAndShown()
        {
            Assert.Equal("NO_Seleted_HI", EthosHelper.ErrorStr(-1));
            Assert.Equal("Not_Find_HI", EthosHelper.ErrorStr(6));
            Assert.Equal("Machine_Not_Match", EthosHelper.ErrorStr(-10));
            // A code with no name, 19 here, gives an empty string.
            Assert.Equal("", EthosHelper.ErrorStr(19));
            Assert.Equal(new[] { "The programming interface was not found." }, Boxes.Shown(() => EthosHelper.Error(1)));
            Assert.Empty(Boxes.Shown(() => EthosHelper.Error(0)));
            // Codes 0 and 20 show no box.
            Assert.Empty(Boxes.Shown(() => EthosHelper.Error(20)));
            // Every code that has a box has its text.
            foreach (int code in Enumerable.Range(2, 18).Concat(new[] { 29 }))
            {
                // Codes 2 through 19, and 29, each show exactly one box with a non-empty text.
                Assert.NotEqual("", Boxes.Shown(() => EthosHelper.Error(code)).Single());
            }
        }
    }
}
