/*
 * Turns a CSV text into a [row, column] grid by splitting on line breaks and commas, and pads
 * short rows.
 */
using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// CSVの読み込み
	/// </summary>
	public class MyCSV
	{
		/****************************
		 TextAssetのCSVを[行, 列]の配列にする（0行目は見出し）
		*****************************/
		public static string[,] CSVLoad( ref TextAsset taCsvFile ){
			// Dropping \r lets CRLF files split the same way, and trimming trailing newlines
			// avoids an empty last row.
			string[] strArrLine = taCsvFile.text.Replace( "\r", "" ).TrimEnd( '\n' ).Split( '\n' );
			int iColumn = 0;
			foreach( string strLine in strArrLine ){
				iColumn = Mathf.Max( iColumn, strLine.Split( ',' ).Length );
			}
			string[,] strArrCsv = new string[strArrLine.Length, iColumn];
			for( int iRow = 0; iRow < strArrLine.Length; iRow++ ){
				string[] strArrCell = strArrLine[iRow].Split( ',' );
				for( int iCol = 0; iCol < iColumn; iCol++ ){
					// Example: "a,b\nc" gives a 2 by 2 grid whose [1, 1] cell is "".
					strArrCsv[iRow, iCol] = iCol < strArrCell.Length ? strArrCell[iCol] : "";
				}
			}
			return strArrCsv;
		}
	}
}
