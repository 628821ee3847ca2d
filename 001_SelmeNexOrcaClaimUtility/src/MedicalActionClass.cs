/*
 * Looks up the name for a medical action class code in MedicalActionClassMaster.csv, resolved
 * against the current working directory. Each call reads the whole file into a Hashtable keyed by
 * the first column with the second column as value, then returns the value for the code, or an
 * empty string when the code is absent.
 */
using System;
using System.IO;
using System.Collections;

namespace SelmeNex.Orca.ClaimUtility
{
	/// <summary>
	/// 診療行為区分マスターから名称を取得するクラスです。
	/// </summary>
	public class MedicalActionClass
	{
		/// <summary>
		/// 診療行為区分からその名称を取得します
		/// </summary>
		/// <param name="medActClassCode">診療行為区分</param>
		/// <returns>診療区分名称</returns>
		public static string GetName(string medActClassCode)
		{
			string retValue	= string.Empty;
			
			//マスターファイルの相対パスを絶対パスに変換
			string fileName = Path.GetFullPath( "MedicalActionClassMaster.csv" );

			//ファイルストリーム作成
			StreamReader stream = new StreamReader(fileName);

			string lineData = string.Empty;

			//HashTable作る HashTable(Code,Name)
			Hashtable table = new Hashtable();

			try
			{
				//データ格納
				while ((lineData = stream.ReadLine()) != null) 
				{

					string[] field = lineData.Split(',');
					// A code appearing twice in the file makes Hashtable.Add throw, and a line
					// without a comma makes field[1] throw; either exception is rethrown after the
					// stream is closed in finally.
					table.Add(field[0], field[1]);
				}

				//数字で入れてあるので文字列でないと取れない
				retValue = Convert.ToString(table[medActClassCode]);

			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				//ストリーム閉じる
				stream.Close();
			}


			return retValue;
		}
	}
}
