using System;
using System.IO;
using System.Xml;
using SelmeNex.Orca.ClaimUtility;
using VelviTo;
using Xunit;

namespace SelmeNexOrcaClaim.Tests
{
    public class ClaimUtilityTests
    {
        static ClaimUtility Sample()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample_reception.xml")));
            return new ClaimUtility(doc);
        }

        [Theory]
        [InlineData(ClaimItem.PatientId, "1234")]
        [InlineData(ClaimItem.CreateDate, "2020-05-01T09:30:00")]
        [InlineData(ClaimItem.DoctorName, "佐藤　一郎")]
        [InlineData(ClaimItem.Department, "内科")]
        [InlineData(ClaimItem.PatientName, "山田　太郎")]
        [InlineData(ClaimItem.PatientNamePhonetic, "ヤマダ　タロウ")]
        [InlineData(ClaimItem.PatientBirthday, "1985-03-21")]
        [InlineData(ClaimItem.PatientSex, "male")]
        [InlineData(ClaimItem.PatientZip, "100-0001")]
        [InlineData(ClaimItem.PatientAddress, "東京都千代田区千代田１番１号")]
        [InlineData(ClaimItem.PatientTel, "03-1234-5678")]
        [InlineData(ClaimItem.InsuranceClass, "組合")]
        [InlineData(ClaimItem.InsuranceNumber, "06139999")]
        [InlineData(ClaimItem.InsuranceClientGroup, "記号１")]
        [InlineData(ClaimItem.InsuranceClientNumber, "番号２")]
        [InlineData(ClaimItem.InsuranceFamilyClass, "true")]
        [InlineData(ClaimItem.InsuranceStartDate, "2019-04-01")]
        [InlineData(ClaimItem.InsuranceExpriredDate, "2021-03-31")]
        [InlineData(ClaimItem.PubInsProviderName, "公費一")]
        [InlineData(ClaimItem.PubInsProvider, "12131415")]
        [InlineData(ClaimItem.PubInsRecipient, "7654321")]
        [InlineData(ClaimItem.PubInsStartDate, "2020-04-01")]
        [InlineData(ClaimItem.PubInsExpriredDate, "2021-03-31")]
        [InlineData(ClaimItem.PubInsPaymentRatio, "0.1")]
        [InlineData(ClaimItem.PubInsPaymentRatioFix, "")]
        public void GetItemValue_reads_each_item_of_the_sample(ClaimItem item, string expected)
        {
            Assert.Equal(expected, Sample().GetItemValue(item, ConvertFunction.none, 0));
        }

        [Fact]
        public void GetItemValue_converts_a_value_and_leaves_a_missing_one_empty()
        {
            ClaimUtility claimUtility = Sample();
            Assert.Equal("0001234", claimUtility.GetItemValue(ClaimItem.PatientId, ConvertFunction.Padding, 7));
            Assert.Equal("R03", claimUtility.GetItemValue(ClaimItem.PubInsExpriredDate, ConvertFunction.Date, 16));
            Assert.Equal("", claimUtility.GetItemValue(ClaimItem.PubInsPaymentRatioFix, ConvertFunction.Age, 1));
        }

        [Theory]
        [InlineData("123", ConvertFunction.Padding, 7, "0000123")]
        [InlineData("abc", ConvertFunction.Padding, 5, "00000")]
        [InlineData("12345678", ConvertFunction.Padding, 5, "12345678")]
        [InlineData("ヤマダ　タロウ", ConvertFunction.Phonetic, 1, "やまだ　たろう")]
        [InlineData("ヤマダ　タロウ", ConvertFunction.Phonetic, 2, "ﾔﾏﾀﾞ ﾀﾛｳ")]
        [InlineData("ヤマダ", ConvertFunction.Phonetic, 3, "ヤマダ")]
        [InlineData("male", ConvertFunction.Sex, 1, "1")]
        [InlineData("female", ConvertFunction.Sex, 1, "2")]
        [InlineData("Male", ConvertFunction.Sex, 1, "9")]
        [InlineData("female", ConvertFunction.Sex, 2, "F")]
        [InlineData("unknown", ConvertFunction.Sex, 2, "")]
        [InlineData("male", ConvertFunction.Sex, 3, "2")]
        [InlineData("female", ConvertFunction.Sex, 3, "1")]
        [InlineData("male", ConvertFunction.Sex, 4, "男")]
        [InlineData("female", ConvertFunction.Sex, 4, "女")]
        [InlineData("2020-05-01T09:30:00", ConvertFunction.Date, 1, "20200501")]
        [InlineData("2020-05-01T09:30:00", ConvertFunction.Date, 2, "2020/05/01")]
        [InlineData("2020-05-01T09:30:00", ConvertFunction.Date, 3, "2020/05/01 09:30:00")]
        [InlineData("2020-05-01T09:30:00", ConvertFunction.Date, 4, "2020-05-01T09:30:00")]
        [InlineData("2020-05-01", ConvertFunction.Date, 11, "2020")]
        [InlineData("2020-05-01", ConvertFunction.Date, 12, "20")]
        [InlineData("2020-05-01", ConvertFunction.Date, 13, "令和02")]
        [InlineData("2020-05-01", ConvertFunction.Date, 14, "令和2")]
        [InlineData("2020-05-01", ConvertFunction.Date, 15, "令和")]
        [InlineData("2020-05-01", ConvertFunction.Date, 16, "R02")]
        [InlineData("2020-05-01", ConvertFunction.Date, 17, "R2")]
        [InlineData("2019-04-30", ConvertFunction.Date, 18, "H")]
        [InlineData("2020-03-05", ConvertFunction.Date, 21, "03")]
        [InlineData("2020-03-05", ConvertFunction.Date, 22, "3")]
        [InlineData("2020-03-05", ConvertFunction.Date, 31, "05")]
        [InlineData("2020-03-05", ConvertFunction.Date, 32, "5")]
        [InlineData("", ConvertFunction.Date, 1, "")]
        [InlineData("TRUE", ConvertFunction.FamilyClass, 1, "1")]
        [InlineData("false", ConvertFunction.FamilyClass, 1, "2")]
        [InlineData("true", ConvertFunction.FamilyClass, 2, "本人")]
        [InlineData("false", ConvertFunction.FamilyClass, 2, "家族")]
        [InlineData("yes", ConvertFunction.FamilyClass, 2, "yes")]
        [InlineData("1985-03-21", ConvertFunction.Age, 3, "")]
        [InlineData("山田", ConvertFunction.none, 1, "山田")]
        public void Convert_applies_each_function(string value, ConvertFunction function, int argument, string expected)
        {
            Assert.Equal(expected, ValueConverter.Convert(value, function, argument));
        }

        [Fact]
        public void Age_counts_birthdays_reached_by_today_or_by_the_end_of_the_fiscal_year()
        {
            DateTime birthday = new DateTime(2000, 6, 15);
            Assert.Equal(23, ValueConverter.CalcAge(birthday, new DateTime(2024, 6, 14)));
            Assert.Equal(24, ValueConverter.CalcAge(birthday, new DateTime(2024, 6, 15)));
            Assert.Equal(22, ValueConverter.CalcAge(new DateTime(2000, 2, 29), new DateTime(2023, 2, 28)));
            Assert.Equal(23, ValueConverter.CalcAge(new DateTime(2000, 2, 29), new DateTime(2023, 3, 1)));

            DateTime fiscalYearEnd = new DateTime(DateTimeUtil.GetFiscalYear(DateTime.Today) + 1, 3, 31);
            Assert.Equal(ValueConverter.CalcAge(birthday, DateTime.Today).ToString(), ValueConverter.Convert("2000-06-15", ConvertFunction.Age, 1));
            Assert.Equal(ValueConverter.CalcAge(birthday, fiscalYearEnd).ToString(), ValueConverter.Convert("2000-06-15", ConvertFunction.Age, 2));
            Assert.Throws<FormatException>(() => ValueConverter.Convert("", ConvertFunction.Age, 1));
        }

        [Fact]
        public void MedicalActionClass_GetName_reads_the_master()
        {
            Assert.Equal("再診", MedicalActionClass.GetName("120"));
            Assert.Equal("画像診断", MedicalActionClass.GetName("700"));
        }
    }
}
