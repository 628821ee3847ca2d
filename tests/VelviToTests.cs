using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelviTo;
using VelviTo.Message;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelmeNexOrcaClaim.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Writes two rows with parameters, then reads them back through DataUtil; each other
        /// connection then sees the one row left.
        /// </summary>
        static void WriteAndRead(VelviTo.Data.DataUtil util, IDbConnection conn, params IDbConnection[] others)
        {
            conn.Open();
            try
            {
                util.ExecuteNonQuery("DROP TABLE IF EXISTS patient", conn);
                util.ExecuteNonQuery("CREATE TABLE patient (id INT, name VARCHAR(20))", conn);
                string[] names = { "山田", "佐藤" };
                for (int i = 0; i < names.Length; i++)
                {
                    IDbCommand insert = conn.CreateCommand();
                    insert.CommandText = "INSERT INTO patient VALUES (@id, @name)";
                    object[] values = { i + 1, names[i] };
                    string[] parameterNames = { "@id", "@name" };
                    for (int j = 0; j < values.Length; j++)
                    {
                        IDbDataParameter parameter = insert.CreateParameter();
                        parameter.ParameterName = parameterNames[j];
                        parameter.Value = values[j];
                        insert.Parameters.Add(parameter);
                    }
                    insert.ExecuteNonQuery();
                }

                Assert.Equal(2L, Convert.ToInt64(util.ExecuteScalar("SELECT COUNT(*) FROM patient", conn)));
                DataTable dt = util.CreateDataTable("SELECT name FROM patient ORDER BY id", conn);
                Assert.Equal(names, dt.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
                Assert.Equal(1, util.ExecuteNonQuery("DELETE FROM patient WHERE id = 1", conn));
            }
            finally
            {
                conn.Close();
            }

            foreach (IDbConnection other in others)
            {
                using (other)
                {
                    other.Open();
                    Assert.Equal(1L, Convert.ToInt64(util.ExecuteScalar("SELECT COUNT(*) FROM patient", other)));
                }
            }
        }

        [Fact]
        public void MySql_connection_and_DataUtil_write_and_read_rows()
        {
            string connectionStrings = VelviTo.Data.DataUtil.GetConnectionStrings("MySql");
            VelviTo.Data.MySql.DbConnection db = VelviTo.Data.MySql.DbConnection.GetInstance(connectionStrings);
            WriteAndRead(new VelviTo.Data.MySql.DataUtil(), db.Connection, db.CreateNewConnection(),
                db.CreateNewConnection(connectionStrings), db.CreateNewConnection("velvito_test", "127.0.0.1", "velvito", "velvito"));
        }

        [Fact]
        public void PostgreSql_connection_sets_client_encoding_and_DataUtil_write_and_read_rows()
        {
            string connectionStrings = VelviTo.Data.DataUtil.GetConnectionStrings("PostgreSql");
            VelviTo.Data.PostgreSql.DbConnection db = VelviTo.Data.PostgreSql.DbConnection.GetInstance(connectionStrings);
            WriteAndRead(new VelviTo.Data.PostgreSql.DataUtil(), db.Connection, db.CreateNewConnection(),
                db.CreateNewConnection("velvito_test", "127.0.0.1", "velvito", "velvito"));
        }
    }

    public class DataUtilTextTests
    {
        static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");

        [Fact]
        public void CreateDataTable_reads_header_and_skips_ignored_lines_and_ExportText_writes_Shift_JIS()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string source = Path.Combine(dir, "source.txt");
                File.WriteAllText(source, "#ID,氏名\n#コメント\n1,山田\n2,\n3,佐藤\n", Sjis);
                VelviTo.Data.DataUtil util = new VelviTo.Data.MySql.DataUtil();

                DataTable dt = util.CreateDataTable(source, ",", "#", Sjis);
                Assert.Equal(new[] { "ID", "氏名" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(3, dt.Rows.Count);
                Assert.Equal("佐藤", dt.Rows[2]["氏名"]);

                string tableFile = Path.Combine(dir, "table.csv");
                util.ExportText(dt, tableFile, ",", "\"", true, 1, 2);
                Assert.Equal(new[] { "\"ID\",\"氏名\"", "\"2\",", "\"3\",\"佐藤\"" }, File.ReadAllLines(tableFile, Sjis));

                DataView dv = new DataView(dt, "", "ID DESC", DataViewRowState.CurrentRows);
                string viewFile = Path.Combine(dir, "view.txt");
                util.ExportText(dv, viewFile, "\t");
                Assert.Equal(new[] { "3\t佐藤", "2\t", "1\t山田" }, File.ReadAllLines(viewFile, Sjis));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    public class DateTimeUtilTests
    {
        [Theory]
        [InlineData(1989, 1, 7, "S64")]
        [InlineData(2019, 4, 30, "H31")]
        [InlineData(2019, 5, 1, "R01")]
        [InlineData(2020, 5, 1, "R02")]
        public void Format_replaces_e_with_the_era_letter(int year, int month, int day, string expected)
        {
            Assert.Equal(expected, DateTimeUtil.Format(new DateTime(year, month, day), "eyy", DateTimeUtil.JapaneseCulture));
        }

        [Fact]
        public void Date_checks_fiscal_year_and_string_format()
        {
            Assert.True(DateTimeUtil.IsDate("2024/02/29"));
            Assert.False(DateTimeUtil.IsDate("2023/02/29"));
            Assert.False(DateTimeUtil.IsDate(""));
            Assert.True(DateTimeUtil.IsDateString("20240229"));
            Assert.False(DateTimeUtil.IsDateString("20241301"));
            Assert.False(DateTimeUtil.IsDateString("2024022"));
            Assert.True(DateTimeUtil.IsDate(20240229));
            Assert.False(DateTimeUtil.IsDate(2024229));

            Assert.Equal(2023, DateTimeUtil.GetFiscalYear(new DateTime(2024, 3, 31)));
            Assert.Equal(2024, DateTimeUtil.GetFiscalYear(new DateTime(2024, 4, 1)));

            Assert.Equal("", DateTimeUtil.Format("0000/00/00", "yyyyMMdd"));
            Assert.Equal("H31.04", DateTimeUtil.Format("2019/04/30", "eyy.MM", DateTimeUtil.JapaneseCulture));
        }
    }

    public class EncryptionTests
    {
        [Fact]
        public void Decrypt_with_the_same_long_key_gives_the_text_back_and_another_key_does_not()
        {
            string key = "これは八バイトより長い鍵です";
            string encrypted = Encryption.Encrypt("患者ID=1234 山田", key);

            Assert.NotEqual("患者ID=1234 山田", encrypted);
            Assert.Equal("患者ID=1234 山田", Encryption.Decrypt(encrypted, key));
            string other;
            try
            {
                other = Encryption.Decrypt(encrypted, "別の鍵");
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                other = null;
            }
            Assert.NotEqual("患者ID=1234 山田", other);
            Assert.Equal("", Encryption.Encrypt("", key));
        }
    }

    public class StringUtilTests
    {
        [Fact]
        public void Byte_length_functions_count_Shift_JIS_bytes()
        {
            Assert.Equal(6, StringUtil.GetLengthB("Aｱあい"));
            Assert.Equal("Aｱ", StringUtil.SubstringB("Aｱあい", 3));
            Assert.Equal("あ", StringUtil.SubstringB("Aｱあい", 2, 2));
            Assert.Equal("Aｱい", StringUtil.RemoveB("Aｱあい", 2, 2));
        }

        [Fact]
        public void Padding_fills_to_the_byte_length_and_refuses_a_two_byte_character()
        {
            Assert.Equal("000あ", StringUtil.PadLeftB("あ", 5, '0'));
            Assert.Equal("あい ", StringUtil.PadRightB("あい", 5, ' '));
            Assert.Equal("あいう", StringUtil.PadLeftB("あいう", 5, '0'));
            Assert.Throws<Exception>(() => StringUtil.PadLeftB("あ", 5, '＊'));
        }

        [Fact]
        public void Numeric_parsing_accepts_commas_and_falls_back_on_bad_input()
        {
            Assert.True(StringUtil.IsNumeric("-12.5"));
            Assert.False(StringUtil.IsNumeric("12a"));
            Assert.Equal(1234567, StringUtil.ParseInt("1,234,567", -1));
            Assert.Equal(-1, StringUtil.ParseInt("12a", -1));
            Assert.Equal(-1, StringUtil.ParseInt(null, -1));
            Assert.Equal(-1, StringUtil.ParseInt("1.5", -1));
            Assert.Equal(-1, StringUtil.ParseInt("12345678901", -1));
            Assert.Equal(12345678901L, StringUtil.ParseLong("12,345,678,901", 0));
            Assert.Equal(0L, StringUtil.ParseLong("1.5", 0));
            Assert.Equal(-1234.5, StringUtil.ParseDouble("-1,234.5", 0));
            Assert.Equal(1.5m, StringUtil.ParseDecimal("1.5", 0));
            Assert.Equal(0f, StringUtil.ParseFloat("1.2.3", 0f));
        }

        [Fact]
        public void Kana_and_width_conversions()
        {
            Assert.Equal("アイツヤABC", StringUtil.ToUpper("ァィッャabc"));
            Assert.Equal("ｱﾂﾖ", StringUtil.ToUpper("ｧｯｮ"));
            Assert.Equal("アイウＡＢ", StringUtil.StringConvert("ｱｲｳAB", StringUtil.ConvertType.Wide));
            Assert.Equal("ｱｲｳAB", StringUtil.StringConvert("アイウＡＢ", StringUtil.ConvertType.Narrow));
            Assert.Equal("あ", StringUtil.EncodeToUTF8("\u00e3\u0081\u0082"));
            Assert.Equal("", StringUtil.ToString(null));
            Assert.Equal("12", StringUtil.ToString(12));
        }
    }

    public class ProgressMessageTests
    {
        [Fact]
        public void Shows_its_texts_and_the_timer_moves_the_bar()
        {
            using (ProgressMessage form = new ProgressMessage())
            {
                form.FormText = "出力中";
                form.Message = "CSVを出力しています";
                form.Infomation = "患者ID=1234";
                form.Show();
                ProgressBar bar = (ProgressBar)form.Controls["progressBar1"];
                for (int i = 0; i < 100 && bar.Value == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                Assert.Equal("出力中", form.Text);
                Assert.Equal("CSVを出力しています", form.Controls["labelメッセージ"].Text);
                Assert.Equal("患者ID=1234", form.Controls["label詳細"].Text);
                Assert.Matches(@"^00:00:\d\d$", form.Controls["label経過時間"].Text);
                Assert.True(bar.Value > 0);
                form.Close();
            }
        }
    }
}
