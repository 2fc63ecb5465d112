/*
 * Stores files for entities that implement IResourcedEntity. Each entity is paired with a Resource
 * database row recording the file names, while FileExchanger holds the content, keyed by the
 * resource Id. Saving writes the row first so the Id exists, then transfers the content. If the
 * transfer fails and the row was just created, the row is deleted and the entity's link cleared
 * before the exception is rethrown. Reading and deleting look up content by the entity's
 * IdResource and do nothing when it has none.
 */
using Utilities.FTPHelpers;
using System.IO;
using SubSonic.Extensions;
using System.Collections.Generic;
using System.Text;
using System;

namespace DataAccess.Providers
{
	public static class ResourceProvider
	{
		/// <summary>
		/// Reuses the entity's resource when IdResource is set, otherwise creates one; SingleOrNew
		/// yields a new row if the stored Id matches none. Only the in-memory IdResource of the
		/// entity is updated here, not the entity's own record.
		/// </summary>
		private static Entities.Resource SaveResource(Entities.IResourcedEntity entity, string fileName, out bool isNewResource)
		{
		    Entities.Resource resource;
			if( !entity.IdResource.HasValue )
			{
			    resource = new Entities.Resource();
			}
			else
			{
			    resource = Entities.Resource.SingleOrNew( o => o.Id == entity.IdResource.Value );
			}
		    // Captured before Save, which persists the row; the flag decides later whether a
		    // failed transfer may delete it.
		    isNewResource = resource.IsNew();
			resource.Name = fileName;
		    resource.Save();
		    entity.IdResource = resource.Id;
		    return resource;
		}

		public static void SaveFile( Entities.IResourcedEntity entity, string filePath )
		{
			// FileMode.Open throws if the file is missing, before any resource row is written; the
			// stream is closed after the transfer.
			using( FileStream fs = new FileStream( filePath, System.IO.FileMode.Open ) )
			{
				SaveFile( entity, fs, Path.GetFileName( filePath ) );
			}
		}

		/// <summary>
		/// The caller owns the stream and its position; content is sent under the resource Id as a
		/// string key.
		/// </summary>
		public static void SaveFile( Entities.IResourcedEntity entity, Stream file, string fileName )
		{
			bool isResourceNew;
			var resource = SaveResource( entity, fileName, out isResourceNew );

			try
			{
				FileExchanger.SendFile( file, resource.Id.ToString() );
			}
			catch ( Exception )
			{
				// A resource that already existed is kept on failure, with its Name already
				// updated to the new file name.
				if ( isResourceNew )
				{
					resource.Delete();
					entity.IdResource = null;
				}
				throw;
			}
		}

		/// <summary>
		/// Joins the bare file names with commas into the resource Name, e.g. C:\a\x.txt and
		/// D:\y.pdf give "x.txt,y.pdf". All the files are then sent under one resource Id. The
		/// sequence is enumerated twice, once for names and once for sending.
		/// </summary>
		public static void SaveFiles( Entities.IResourcedEntity entity, IEnumerable<String> filesPathes )
		{
			StringBuilder sb = new StringBuilder();
			foreach ( string fileName in filesPathes )
			{
				if ( sb.Length != 0 )
				{
					sb.Append( "," );
				}
				sb.Append( Path.GetFileName( fileName ) );
			}
			bool isResourceNew;
			var resource = SaveResource( entity, sb.ToString(), out isResourceNew );

			try
			{
				FileExchanger.SendFiles( filesPathes, resource.Id.ToString() );
			}
			catch ( Exception )
			{
				if ( isResourceNew )
				{
					resource.Delete();
					entity.IdResource = null;
				}
				throw;
			}
		}

		public static void GetFile( Stream file, long idResource )
		{
			FileExchanger.ReceiveFile( idResource.ToString(), file );
		}

		public static void GetFile( Stream file, Entities.IResourcedEntity entity )
		{
			// With no resource linked nothing is written to the stream.
			if ( !entity.IdResource.HasValue ) return;
			GetFile( file, entity.IdResource.Value );
		}

		public static void GetFile( string filePath, long idResource )
		{
			// FileMode.Create creates or truncates the target before the download starts.
			using( FileStream stream = new FileStream( filePath, System.IO.FileMode.Create ) )
			{
				GetFile( stream, idResource );
			}
		}

		public static void GetFile( string filePath, Entities.IResourcedEntity entity )
		{
			// The target file is created even when the entity has no resource, leaving an empty
			// file in that case.
			using( FileStream stream = new FileStream( filePath, System.IO.FileMode.Create ) )
			{
				GetFile( stream, entity );
			}
		}

		public static void GetFiles( string folderPath, long idResource )
		{
			FileExchanger.ReceiveFiles( idResource.ToString(), folderPath );
		}

		public static void GetFiles( string folderPath, Entities.IResourcedEntity entity )
		{
			if ( !entity.IdResource.HasValue ) return;
			GetFiles( folderPath, entity.IdResource.Value );
		}

		/// <summary>
		/// Remote content is removed before the database row, so if the remote delete throws the
		/// row stays.
		/// </summary>
		public static void DeleteFile( long idResource )
		{
			FileExchanger.DeleteFile( idResource.ToString() );
			Entities.Resource.Delete( o => o.Id == idResource );
		}

		public static void DeleteFile( Entities.IResourcedEntity entity )
		{
			if ( !entity.IdResource.HasValue ) return;

			FileExchanger.DeleteFile(entity.IdResource.ToString());
			Entities.Resource.Delete( o => o.Id == entity.IdResource.Value );
		}
	}
}
