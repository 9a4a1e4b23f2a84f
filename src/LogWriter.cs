/*
 * Writes network and input logs as text files, holding network lines in memory until
 * WriteBufferLog appends them in one write.
 */
using UnityEngine;
using System.IO;
using System.Text;

//通信ログの書き出し（フォルダは環境変数 NETWORK_LOG_DIR、無ければ作業フォルダ）
public class LogWriter : MonoBehaviour {
	StringBuilder logBuffer = new StringBuilder();	// フレーム中に溜めたログ

	string GetLogPath ( string fileName ) {
		string dir = System.Environment.GetEnvironmentVariable( "NETWORK_LOG_DIR" );
		if ( string.IsNullOrEmpty( dir ) ) {
			dir = Directory.GetCurrentDirectory();
		}
		// Putting the process id in the file name keeps separate game processes on one machine
		// writing separate files.
		return Path.Combine( dir, fileName + "_" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt" );
	}

	// ログを溜める（WriteBufferLogでまとめて書く）
	public void CreateLog ( string log ) {
		logBuffer.AppendLine( log );
	}

	// 溜めたログを書く（通信フレーム毎）
	public void WriteBufferLog () {
		if ( logBuffer.Length == 0 ) {
			return;
		}
		File.AppendAllText( GetLogPath( "NetworkLog" ), logBuffer.ToString() );
		// The buffer is cleared only after the append returns, so a write that throws keeps the
		// lines.
		logBuffer.Length = 0;
	}

	public void WriteLog ( string log ) {
		File.AppendAllText( GetLogPath( "NetworkLog" ), log + "\n" );
	}

	public void WriteInputLog ( string log ) {
		File.AppendAllText( GetLogPath( "InputLog" ), log + "\n" );
	}
}
