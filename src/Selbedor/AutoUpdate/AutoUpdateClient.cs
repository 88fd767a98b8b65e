/*
 * Runs one update pass on a background thread. It may dial a connection, loads a remoting proxy
 * from a DLL, asks the server for the file list for this OS version, and downloads into the cache
 * folder each file whose MD5 and size differ from both the application folder and the cache.
 * Progress is reported through ProcessMessage. The thread reads the public properties directly, so
 * they must be set before Start. Success raises UpdateDone and failure raises UpdateException
 * instead; with ZipTransfer on, a flag file listing the changed entries is left in machine-level
 * isolated storage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.VPNDial;
using SelbeDor.Utility;
using SelbeDor.Win32;

namespace SelbeDor.AutoUpdate
{
	public partial class AutoUpdateClient
	{
		/// <summary>
		/// The MD5 (hex) of the text's UTF-8 bytes, e.g. to name the update flag after a release.
		/// </summary>
		public static string GetReleaseInfoMD5Sum(string releaseInfo)
		{
			return HashUtility.GetStreamMD5Sum(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(releaseInfo)));
		}

		/// <summary>
		/// Null until Start runs, and null again after Stop. A thread that ended by itself stays
		/// here, so Start does nothing until Stop has been called.
		/// </summary>
		private Thread _updateThread;

		private string _applicationPath;

		private string _cachePath;

		private int _port;

		private string _server;

		private string _serviceName;

		/// <summary>
		/// Switches two things in UpdateThread: only names ending in zip are kept from the server
		/// list, and the flag file is written when any of them changed.
		/// </summary>
		private bool _zipTransfer;

		public string Server
		{
			get
			{
				return this._server;
			}
			set
			{
				this._server = value;
			}
		}

		public int Port
		{
			get
			{
				return this._port;
			}
			set
			{
				this._port = value;
			}
		}

		public string ServiceName
		{
			get
			{
				return this._serviceName;
			}
			set
			{
				this._serviceName = value;
			}
		}

		public string CachePath
		{
			get
			{
				return this._cachePath;
			}
			set
			{
				this._cachePath = value;
			}
		}

		public string ApplicationPath
		{
			get
			{
				return this._applicationPath;
			}
			set
			{
				this._applicationPath = value;
			}
		}

		public bool ZipTransfer
		{
			get
			{
				return this._zipTransfer;
			}
			set
			{
				this._zipTransfer = value;
			}
		}

		/// <summary>
		/// Raised on the update thread, not the caller's, so subscribers that touch controls must
		/// move the work to their own thread.
		/// </summary>
		public event EventStringHandle ProcessMessage;

		protected virtual void OnProcessMessage(string msg)
		{
			if (this.ProcessMessage != null)
			{
				this.ProcessMessage(this, new StringEventArgs(msg));
			}
		}

		/// <summary>
		/// The text goes through string.Format, so a literal brace in format must be doubled.
		/// </summary>
		protected void OnProcessMessage(string format, params object[] args)
		{
			this.OnProcessMessage(string.Format(format, args));
		}

		public event ExceptionEventHandle UpdateException;

		/// <summary>
		/// Empty hook that runs before the UpdateException subscribers. DownloadFileToCache also
		/// calls it before rethrowing, so an override sees a download error twice, once there and
		/// once from UpdateThread's catch.
		/// </summary>
		protected virtual void OnUpdateException(string msg, Exception e)
		{
		}

		public event EventHandler UpdateDone;

		/// <summary>
		/// Empty hook called on success only, before the UpdateDone subscribers.
		/// </summary>
		protected virtual void OnUpdateDone()
		{
		}

		public virtual void Start()
		{
			// A second call while a thread is recorded does nothing. IsBackground keeps the thread
			// from holding the process open once the foreground threads end.
			if (this._updateThread == null)
			{
				this._updateThread = new Thread(new ThreadStart(this.UpdateThread));
				this._updateThread.IsBackground = true;
				this._updateThread.Start();
			}
		}

		public virtual void Stop()
		{
			if (this._updateThread != null)
			{
				if (this._updateThread.IsAlive)
				{
					// Abort raises ThreadAbortException in UpdateThread. Its catch reports it
					// through UpdateException, and its finally still hangs up a connection that is
					// up.
					this._updateThread.Abort();
				}
				// Clearing the field lets a later Start create a new thread.
				this._updateThread = null;
			}
		}

		protected virtual void UpdateThread()
		{
			// Dials only when OpenUnConnectedEntries returns at least one. This check and the dial
			// sit outside the try, so an exception here is not reported through UpdateException.
			RasEntry rasEntry = new RasEntry();
			if (rasEntry.OpenUnConnectedEntries() > 0)
			{
				rasEntry.Dial(string.Empty, string.Empty);
			}
			try
			{
				// Order matters: the cache folder must exist before any download, and the old flag
				// is removed before the server is contacted, so a failed pass leaves no flag
				// behind.
				this.CheckCachePath();
				this.ClearUpdateFlag();
				IAutoUpdate autoUpdateServer = this.GetAutoUpdateServer();
				this.OnProcessMessage(this.Server + " 已经连接.");
				// The full OS version string (major.minor.build.revision) is the only thing the
				// server gets to choose the list by.
				UpdateFileInfoCollection updateFileInfoCollection = autoUpdateServer.GetFileInfoList(Environment.OSVersion.Version.ToString());
				// With ZipTransfer off this is the same collection object the server call
				// returned, so SyncFileFromServer's removals change it in place.
				updateFileInfoCollection = this.GetDownloadFileList(updateFileInfoCollection);
				// After this call the collection holds only entries that differ from the
				// application folder; those are what gets listed and flagged below.
				this.SyncFileFromServer(updateFileInfoCollection, autoUpdateServer);
				if (updateFileInfoCollection.Count > 0)
				{
					this.OnProcessMessage("出现如下文件的更新:");
					foreach (UpdateFileInfo updateFileInfo in updateFileInfoCollection)
					{
						this.OnProcessMessage("    " + updateFileInfo.FileName);
					}
					if (this.ZipTransfer)
					{
						this.SetUpdateFlag(updateFileInfoCollection);
					}
				}
				else
				{
					this.OnProcessMessage("没有出现文件更新.");
				}
				// Reached only when every step above succeeded. Failures skip UpdateDone, so
				// FormAutoUpdateClient stays open on an error.
				this.OnUpdateDone();
				if (this.UpdateDone != null)
				{
					this.UpdateDone(this, EventArgs.Empty);
				}
				this.OnProcessMessage("HCI -> CSC 自动更新功能结束。OK...");
			}
			catch (Exception e)
			{
				this.OnUpdateException("文件更新异常.", e);
				if (this.UpdateException != null)
				{
					this.UpdateException(this, new ExceptionEventArgs("文件更新异常.", e));
				}
			}
			finally
			{
				// Runs after success, failure or abort alike.
				if (rasEntry.IsConnected())
				{
					rasEntry.HangUp();
				}
			}
		}

		private void CheckCachePath()
		{
			if (!Directory.Exists(this.CachePath))
			{
				Directory.CreateDirectory(this.CachePath);
				this.OnProcessMessage("没有找到缓存目录，已经创建新的缓存目录:");
				this.OnProcessMessage("    " + this.CachePath);
			}
		}

		/// <summary>
		/// GetFileNames takes the flag name as a search pattern. The name has no wildcards, so at
		/// most that one file is deleted, and an absent flag deletes nothing.
		/// </summary>
		private void ClearUpdateFlag()
		{
			IsolatedStorageFile machineStoreForAssembly = IsolatedStorageFile.GetMachineStoreForAssembly();
			foreach (string file in machineStoreForAssembly.GetFileNames(this.GetUpdateFlagFileName()))
			{
				machineStoreForAssembly.DeleteFile(file);
			}
		}

		/// <summary>
		/// Writes two objects in this order, a hash string and then the file list, so a reader must
		/// deserialize them in the same order. The hash is of the full name of the assembly that
		/// defines the store object's runtime type, the same value GetUpdateFlagFileName puts in
		/// the file name.
		/// </summary>
		private void SetUpdateFlag(UpdateFileInfoCollection fileInfoList)
		{
			IsolatedStorageFile machineStoreForAssembly = IsolatedStorageFile.GetMachineStoreForAssembly();
			string fullName = machineStoreForAssembly.GetType().Assembly.FullName;
			fullName = AutoUpdateClient.GetReleaseInfoMD5Sum(fullName);
			IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(this.GetUpdateFlagFileName(), FileMode.OpenOrCreate, FileAccess.Write, machineStoreForAssembly);
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(isolatedStorageFileStream, fullName);
			binaryFormatter.Serialize(isolatedStorageFileStream, fileInfoList);
			isolatedStorageFileStream.Flush(true);
			isolatedStorageFileStream.Close();
		}

		/// <summary>
		/// The name depends only on that assembly name, so every pass under the same runtime writes
		/// and clears the same flag file.
		/// </summary>
		protected virtual string GetUpdateFlagFileName()
		{
			string str = IsolatedStorageFile.GetMachineStoreForAssembly().GetType().Assembly.FullName;
			str = AutoUpdateClient.GetReleaseInfoMD5Sum(str);
			return "UpdateFlag-" + str + ".dat";
		}

		protected IAutoUpdate GetAutoUpdateServer()
		{
			IAutoUpdate result;
			try
			{
				// The enum member's name, HttpRemoting, is used both in the DLL file name under
				// the user's application data and in the type name
				// SelbeDor.AutoUpdate.HttpRemoting.AutoUpdate created from it.
				string str = ServerType.HttpRemoting.ToString();
				ObjectHandle objectHandle = Activator.CreateInstanceFrom(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AliBee", "UpdateClient", "SDK", "AutoUpdate_" + str + ".dll"), string.Concat(new string[]
				{
				"SelbeDor.AutoUpdate.",
				str,
				".AutoUpdate"
				}));
				string url = "http://" + this.Server + ":" + this.Port.ToString() + "/" + this.ServiceName + "/";
				IAutoUpdate autoUpdate = (IAutoUpdate)objectHandle.Unwrap();
				autoUpdate.SetServerURI(url);
				result = autoUpdate;
			}
			catch (Exception ex)
			{
				// Reports the failure as a message, then rethrows so UpdateThread's catch raises
				// UpdateException.
				this.OnProcessMessage("不能连接 " + this.Server + ": " + ex.Message);
				throw;
			}
			return result;
		}

		protected void SyncFileFromServer(UpdateFileInfoCollection fileInfoList, IAutoUpdate svr)
		{
			// Removing the entry at i shifts the rest left, so i is stepped back to test the next
			// entry in the same slot. For a, b, c with a up to date, a is removed and b is then
			// checked at index 0. An entry that differs locally is downloaded only when the cache
			// copy differs too, so a complete copy left in the cache is not fetched again.
			for (int i = 0; i < fileInfoList.Count; i++)
			{
				UpdateFileInfo fi = fileInfoList[i];
				if (this.IsTheSameWithLocal(fi))
				{
					fileInfoList.Remove(fi);
					i--;
				}
				else
				{
					if (!this.IsTheSameWithCache(fi))
					{
						this.DownloadFileToCache(fi.FileName, svr);
					}
				}
			}
		}

		/// <summary>
		/// With ZipTransfer off the input itself comes back, not a copy. Otherwise a new collection
		/// holds the entries whose name ends in zip by string.EndsWith, which is case-sensitive, so
		/// data.ZIP is dropped.
		/// </summary>
		protected UpdateFileInfoCollection GetDownloadFileList(UpdateFileInfoCollection fileInfoList)
		{
			UpdateFileInfoCollection updateFileInfoCollection = new UpdateFileInfoCollection();
			if (!this.ZipTransfer)
			{
				return fileInfoList;
			}
			foreach (UpdateFileInfo updateFileInfo in fileInfoList)
			{
				if (updateFileInfo.FileName.EndsWith("zip"))
				{
					updateFileInfoCollection.Add(updateFileInfo);
				}
			}
			return updateFileInfoCollection;
		}

		/// <summary>
		/// The file counts as the same only when it exists, its MD5 string equals fi.MD5Sum under
		/// ordinal case-sensitive string.Equals, and its length equals fi.Size. The hash test runs
		/// before the size test.
		/// </summary>
		protected bool IsTheSameWithLocal(UpdateFileInfo fi)
		{
			if (!File.Exists(Path.Combine(this.ApplicationPath, fi.FileName)))
			{
				return false;
			}
			if (!HashUtility.GetStreamMD5Sum(File.OpenRead(Path.Combine(this.ApplicationPath, fi.FileName))).Equals(fi.MD5Sum))
			{
				return false;
			}
			if (fi.Size != new FileInfo(Path.Combine(this.ApplicationPath, fi.FileName)).Length)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The same three tests as IsTheSameWithLocal, applied under CachePath.
		/// </summary>
		protected bool IsTheSameWithCache(UpdateFileInfo fi)
		{
			if (!File.Exists(Path.Combine(this.CachePath, fi.FileName)))
			{
				return false;
			}
			if (!HashUtility.GetStreamMD5Sum(File.OpenRead(Path.Combine(this.CachePath, fi.FileName))).Equals(fi.MD5Sum))
			{
				return false;
			}
			if (fi.Size != new FileInfo(Path.Combine(this.CachePath, fi.FileName)).Length)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Both paths are made absolute and the file must lie under the cache folder. The separator
		/// added to the base stops a sibling such as C:\cache2\a from passing for C:\cache. A name
		/// like ..\x.dll resolves outside the folder and throws IOException.
		/// </summary>
		private void CheckCacheFilePath(string filePath)
		{
			string basePath = Path.GetFullPath(this.CachePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (!Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
			{
				throw new IOException("文件不在缓存目录中: '" + filePath + "'");
			}
		}

		protected void DownloadFileToCache(string fileName, IAutoUpdate svr)
		{
			int downloaded = 0;
			// The backslash test only shapes the progress message; the file itself is opened at
			// the Path.Combine result.
			if (this.CachePath.EndsWith("\\"))
			{
				this.OnProcessMessage("开始更新文件到: '" + this.CachePath + fileName + "'");
			}
			else
			{
				this.OnProcessMessage("开始更新文件到: '" + this.CachePath + "\\" + fileName + "'");
			}
			string cacheFilePath = Path.Combine(this.CachePath, fileName);
			this.CheckCacheFilePath(cacheFilePath);
			// Creates any folders named inside fileName. FileMode.Create then truncates an earlier
			// copy.
			Directory.CreateDirectory(Path.GetDirectoryName(cacheFilePath));
			FileStream fileStream = new FileStream(cacheFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
			try
			{
				// Requests 5120-byte chunks starting at offset downloaded and stops at the first
				// shorter chunk. A 12000-byte file arrives as 5120, 5120 and 1760; an exact 10240
				// needs a third, empty chunk to end the loop.
				while (true)
				{
					byte[] fileContent = svr.GetFileContent(fileName, downloaded, 5120);
					downloaded += fileContent.GetLength(0);
					fileStream.Write(fileContent, 0, fileContent.GetLength(0));
					if (fileContent.GetLength(0) < 5120)
					{
						break;
					}
					// Progress is reported only after full chunks, not after the final short one.
					this.OnProcessMessage("文件 " + fileName + ": 已经更新 " + downloaded.ToString());
				}
			}
			catch (Exception e)
			{
				this.OnUpdateException("下载文件错误: 下载到本地文件 '" + fileName + "'出现错误.", e);
				// The update stops here and reports the error; the part already written stays in
				// the cache, where its MD5 and size make the next update download it again.
				throw;
			}
			finally
			{
				fileStream.Flush();
				fileStream.Close();
			}
			if (this.CachePath.EndsWith("\\"))
			{
				this.OnProcessMessage("文件 " + this.CachePath + fileName + ": 成功更新到本地.");
				return;
			}
			this.OnProcessMessage("文件 " + this.CachePath + "\\" + fileName + ": 成功更新到本地.");
		}
	}
}
