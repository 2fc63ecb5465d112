using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;

// FtpWebRequest помечен устаревшим, но остаётся рабочим FTP-клиентом платформы.
#pragma warning disable SYSLIB0014

namespace Utilities.FTPHelpers
{
	/// <summary>
	/// Обмен файлами ресурсов с FTP-сервером. Файл на сервере называется по идентификатору строки
	/// Resources: один файл лежит в корне под именем «id», набор файлов — в папке «id» под своими
	/// именами. Адрес, порт и учётная запись сервера берутся из appSettings файла конфигурации
	/// (FtpHost, FtpPort, FtpUser, FtpPassword). Ошибки не перехватываются: вызывающий получает
	/// исключение.
	/// </summary>
	public static class FileExchanger
	{
		#region Public methods

		/// <summary>
		/// Выгружает поток на сервер под именем fileName, заменяя прежний файл.
		/// </summary>
		public static void SendFile( Stream file, string fileName )
		{
			Upload( file, fileName );
		}

		/// <summary>
		/// Выгружает файлы в папку fileName на сервере. Прежнее содержимое папки удаляется, чтобы в
		/// ней были ровно перечисленные файлы.
		/// </summary>
		public static void SendFiles( IEnumerable<string> filesPathes, string fileName )
		{
			if ( DirectoryExists( fileName ) )
			{
				foreach ( string name in ListDirectory( fileName ) )
				{
					Execute( fileName + "/" + name, WebRequestMethods.Ftp.DeleteFile );
				}
			}
			else
			{
				Execute( fileName, WebRequestMethods.Ftp.MakeDirectory );
			}

			foreach ( string path in filesPathes )
			{
				using ( FileStream fs = new FileStream( path, FileMode.Open, FileAccess.Read ) )
				{
					Upload( fs, fileName + "/" + Path.GetFileName( path ) );
				}
			}
		}

		/// <summary>
		/// Загружает файл fileName с сервера в поток.
		/// </summary>
		public static void ReceiveFile( string fileName, Stream file )
		{
			Download( fileName, file );
		}

		/// <summary>
		/// Загружает все файлы папки fileName с сервера в локальную папку folderPath (создаётся при
		/// необходимости); одноимённые файлы перезаписываются.
		/// </summary>
		public static void ReceiveFiles( string fileName, string folderPath )
		{
			Directory.CreateDirectory( folderPath );
			foreach ( string name in ListDirectory( fileName ) )
			{
				using ( FileStream fs = new FileStream( Path.Combine( folderPath, name ), FileMode.Create ) )
				{
					Download( fileName + "/" + name, fs );
				}
			}
		}

		/// <summary>
		/// Удаляет с сервера ресурс fileName: папку с файлами, если это набор, иначе файл.
		/// </summary>
		public static void DeleteFile( string fileName )
		{
			if ( DirectoryExists( fileName ) )
			{
				foreach ( string name in ListDirectory( fileName ) )
				{
					Execute( fileName + "/" + name, WebRequestMethods.Ftp.DeleteFile );
				}
				Execute( fileName, WebRequestMethods.Ftp.RemoveDirectory );
			}
			else
			{
				Execute( fileName, WebRequestMethods.Ftp.DeleteFile );
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Значение ключа appSettings; отсутствие обязательного ключа — ошибка конфигурации.
		/// </summary>
		private static string Setting( string key, string defaultValue )
		{
			string value = ConfigurationManager.AppSettings[key];
			if ( !String.IsNullOrEmpty( value ) ) return value;
			if ( defaultValue != null ) return defaultValue;
			throw new ConfigurationErrorsException( "В appSettings не задан ключ " + key + "." );
		}

		private static FtpWebRequest CreateRequest( string path, string method )
		{
			UriBuilder uri = new UriBuilder( Uri.UriSchemeFtp, Setting( "FtpHost", null ),
				Int32.Parse( Setting( "FtpPort", "21" ), CultureInfo.InvariantCulture ), path );
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create( uri.Uri );
			request.Method = method;
			request.Credentials = new NetworkCredential( Setting( "FtpUser", null ), Setting( "FtpPassword", "" ) );
			request.UseBinary = true;
			request.UsePassive = true;
			request.KeepAlive = false;
			return request;
		}

		/// <summary>
		/// Команда без передачи данных (удаление, создание папки и т. п.).
		/// </summary>
		private static void Execute( string path, string method )
		{
			using ( CreateRequest( path, method ).GetResponse() )
			{
			}
		}

		private static void Upload( Stream file, string path )
		{
			FtpWebRequest request = CreateRequest( path, WebRequestMethods.Ftp.UploadFile );
			using ( Stream remote = request.GetRequestStream() )
			{
				file.CopyTo( remote );
			}
			using ( request.GetResponse() )
			{
			}
		}

		private static void Download( string path, Stream file )
		{
			using ( WebResponse response = CreateRequest( path, WebRequestMethods.Ftp.DownloadFile ).GetResponse() )
			using ( Stream remote = response.GetResponseStream() )
			{
				remote.CopyTo( file );
			}
		}

		/// <summary>
		/// Имена файлов папки на сервере (без пути).
		/// </summary>
		private static List<string> ListDirectory( string path )
		{
			List<string> names = new List<string>();
			using ( WebResponse response = CreateRequest( path + "/", WebRequestMethods.Ftp.ListDirectory ).GetResponse() )
			using ( StreamReader reader = new StreamReader( response.GetResponseStream() ) )
			{
				string line;
				while ( ( line = reader.ReadLine() ) != null )
				{
					if ( line.Length == 0 ) continue;
					// Некоторые серверы возвращают имена вместе с путём папки.
					string name = line.Replace( '\\', '/' );
					names.Add( name.Substring( name.LastIndexOf( '/' ) + 1 ) );
				}
			}
			return names;
		}

		/// <summary>
		/// Есть ли на сервере папка с таким именем. Для пути с «/» на конце клиент сначала переходит в
		/// эту папку (CWD); если это файл или имени нет, сервер отвечает 550.
		/// </summary>
		private static bool DirectoryExists( string path )
		{
			try
			{
				using ( CreateRequest( path + "/", WebRequestMethods.Ftp.ListDirectory ).GetResponse() )
				{
				}
				return true;
			}
			catch ( WebException e )
			{
				FtpWebResponse response = e.Response as FtpWebResponse;
				if ( response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable ) return false;
				throw;
			}
		}

		#endregion
	}
}
