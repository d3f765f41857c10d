/*
 * Drives the data update scene. Static methods CheckUpdate, CheckAppUpdate and
 * OnUpdateAppCompleted ask AutoUpdateManager what is needed and either load the update scene or
 * report completion to the start loading UI. The instance registers itself in InterfaceManager on
 * Awake. SecondUpdate prefers an app update and otherwise fetches the data file list. Files are
 * downloaded one at a time: each coroutine fetches with WWW, writes or extracts the file, reports
 * it, then starts the next. An error stops the chain behind a retry box. Update converts the file
 * index plus the current request's progress into the fill sprite and percent label.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System.IO;
using System.Collections.Generic;

public class UpdateData : BaseUI {
	
	public UIFilledSprite _loadingSpr;
	public UILabel _loadingPercent;
	
	private WWW m_www;
	private float m_progress;
	
	/// <summary>
	/// This list and index are shared by the coroutine chain and by Update. m_downloadIndex is the
	/// position of the file in flight and advances only after a successful file.
	/// </summary>
	private List<update_file_info> m_downloadFileList;
	private int m_downloadIndex;
	/// <summary>
	/// Reset at the start of each file and set by OnDownloadError; the coroutine continues the
	/// chain only while it equals eUpdateErrorType_Null.
	/// </summary>
	private int m_downloadError;
	
	public override void Awake() {
		base.Awake();
		
		InterfaceManager.Instance.updateDataUI = this;
		
		if (_loadingPercent != null)
			_loadingPercent.text ="0%";
	}
	
	public override void Start() {
		base.Start();
	}
	
	public override void Update ()
	{
		base.Update ();
		
		if (m_downloadFileList != null) {
			if (m_downloadFileList.Count == 0) {
				// An empty list shows 0% before OnDownloadCompleted moves on.
				m_progress = 0;
			} else {
				// Each file counts as an equal share. With 4 files, index 1 and a request at 0.4
				// progress: 0.25 + 0.25 × 0.4 = 0.35, shown as "35%".
				m_progress = (float) m_downloadIndex / m_downloadFileList.Count;
				if (m_www != null) {
					m_progress += (1.0f / m_downloadFileList.Count) * m_www.progress;
				}
			}
		}
		
		if (_loadingSpr != null)
			_loadingSpr.fillAmount = m_progress;
		
		if (_loadingPercent != null)
			_loadingPercent.text = (System.Math.Round(m_progress * 100) + "%");
	}
	
	public override void SecondUpdate ()
	{
		base.SecondUpdate ();
		
		// update app
		if (StartUpdateApp()) {
			return ;
		}
		
		StartUpdateGameData();
	}
	
	private bool StartUpdateApp() {
		bool needUpdate = AutoUpdateManager.Instance.CheckAppUpdate();
		if (needUpdate) {
			return AutoUpdateManager.Instance.StartUpdateApp();
		}
		return false;
	}
	
	private void StartUpdateGameData() {
		m_downloadIndex = 0;
		m_downloadFileList = AutoUpdateManager.Instance.getDownloadFileList();
		
		StartDownloadFile();
	}
	
	private void StartDownloadFile() {
		// Reaching the end, including with an empty list, finishes the update instead of starting
		// a coroutine.
		if (m_downloadIndex >= m_downloadFileList.Count) {
			OnDownloadCompleted();
			return ;
		}
		
		StartCoroutine(DownloadFile(m_downloadFileList[m_downloadIndex]));
	}
	
	IEnumerator DownloadFile(update_file_info fileInfo)
	{
		        m_downloadError = 0;
				
		        string fileUrl = System.Uri.EscapeUriString(fileInfo.url);
				m_www = new WWW(fileUrl);
		        yield return m_www;
		        if (m_www == null || m_www.error != null)
		        {
					GameUtility.Util.Log("www error is : " + ((m_www != null) ? m_www.error : "null."));
					OnDownloadError((int) eUpdateErrorType.eUpdateErrorType_DownloadFile);
              }
		        else
		        {
		            byte[] fileData = m_www.bytes;
					
					try {
						// The last four characters of the URL choose the branch, compared
						// case-insensitively, so ".ZIP" also counts as a zip.
						string fileType = fileInfo.url.Substring(fileInfo.url.Length - 4);
                              if (fileType.ToLower() == ".zip")
                              {
				                string path = GameFile.getExtendAssetsDataPath();
                                string zipfilepath = path + GameUtility.Util.TrimFileExt(fileInfo.fileName) + fileType;
								// The target directory is created first so that nested file names
								// can be written.
								Directory.CreateDirectory(GameUtility.Util.TrimFilenameExt(zipfilepath));
                                File.WriteAllBytes(zipfilepath, fileData);
                                // A zip is first saved under the extended assets path and then
                                // extracted into the directory derived from that saved path.
                                GameUtility.Util.Decompress(zipfilepath, GameUtility.Util.TrimFilenameExt(zipfilepath) + "/");
								GameUtility.Util.Log("DownloadFile Decompress : " + zipfilepath);
                            }
                            else
                            {
				                string path = GameFile.getExtendAssetsDataPath();
                                string filepath = path + fileInfo.fileName;
								Directory.CreateDirectory(GameUtility.Util.TrimFilenameExt(filepath));
                                File.WriteAllBytes(filepath, fileData);
								GameUtility.Util.Log("DownloadFile WriteAllBytes : " + filepath);
                            }
						
						// The manager is notified only after the file was written or extracted
						// without an IOException.
						AutoUpdateManager.Instance.UpdateDataFileCompleted(fileInfo);
					} catch(IOException e) {
						Debug.Log("write file error : " + e);
		              OnDownloadError((int) eUpdateErrorType.eUpdateErrorType_SaveFile);
					}
		        }
		
		if (m_www != null) {
			// Clearing m_www makes Update count only whole files until the next request exists.
			m_www.Dispose();
		    m_www = null;
		}
		
		// On error the index is not advanced, so a retry downloads the same file again.
		if (m_downloadError == (int) eUpdateErrorType.eUpdateErrorType_Null) {
			m_downloadIndex++;
			StartDownloadFile();
		}
		
		yield break;
	}
	
	private void OnDownloadError(int errcode) {
		m_downloadError = errcode;
		
		if (errcode == (int) eUpdateErrorType.eUpdateErrorType_DownloadFile) {
			MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
			msgBoxInfo.boxType = MsgBoxType.MsgBoxType_RetryCancel;
			msgBoxInfo.msg = "下载文件失败!";
			msgBoxInfo.resultDelegate = OnMessageCallback;
			InterfaceManager.Instance.MessageBox(msgBoxInfo);
		} else if (errcode == (int) eUpdateErrorType.eUpdateErrorType_SaveFile) {
			MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
			msgBoxInfo.boxType = MsgBoxType.MsgBoxType_RetryCancel;
			msgBoxInfo.msg = "保存文件失败!";
			msgBoxInfo.resultDelegate = OnMessageCallback;
			InterfaceManager.Instance.MessageBox(msgBoxInfo);
		} else {
			MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
			msgBoxInfo.boxType = MsgBoxType.MsgBoxType_RetryCancel;
			msgBoxInfo.msg = "DownloadError : " + errcode;
			msgBoxInfo.resultDelegate = OnMessageCallback;
			InterfaceManager.Instance.MessageBox(msgBoxInfo);
		}
	}
	
	private void OnMessageCallback(MsgBoxResult boxResult) {
		if (boxResult == MsgBoxResult.MsgBoxResult_Retry) {
			// Retry resumes at the failed index; any other answer leaves the chain stopped.
			StartDownloadFile();
		}
	}

	private void OnDownloadCompleted()
	{
		AutoUpdateManager.Instance.UpdateAllDataCompleted();
		
		// This blocks the calling thread for 100 ms before the login scene is loaded.
		Thread.Sleep(100);
		
		LoadGame();
	}
	
	private void LoadGame() {
		GameUtility.Util.gameMain.LoadData();
		SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_Null);
	}
	
	public static void CheckUpdate() {
		// Only a false result is handled here; a true result returns without further action.
		bool bRetVal = AutoUpdateManager.Instance.DownloadUpdateInfo();
		if(!bRetVal) {
			OnDownloadUpdateInfoCompleted(bRetVal);
			return;
		}
	}
	
	public static void OnDownloadUpdateInfoCompleted(bool bdownload) {
		if (!bdownload) {
			MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
			// In this OK box, OK retries CheckUpdate through OnUpdateResult, and Cancel skips
			// straight to the app update check.
			msgBoxInfo.boxType = MsgBoxType.MsgBoxType_OK;
			msgBoxInfo.msg = "连接服务器失败,是否重试?";
			msgBoxInfo.resultDelegate = OnUpdateResult;
			InterfaceManager.Instance.MessageBox(msgBoxInfo);
			return ;
		}
		
		CheckAppUpdate();
	}
	
	private static void OnUpdateResult(MsgBoxResult result) {
		if (result == MsgBoxResult.MsgBoxResult_OK) {
			CheckUpdate();
		} else if (result == MsgBoxResult.MsgBoxResult_Cancel) {
			CheckAppUpdate();
		}
	}
	
	public static bool CheckAppUpdate() {
		bool needUpdate = AutoUpdateManager.Instance.CheckAppUpdate();
		if (needUpdate) {
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Update, SceneEffect.SceneEffect_Null);
			return true;
		}

		// download data 
		return OnUpdateAppCompleted();
	}
	
	public static bool OnUpdateAppCompleted() {
		bool needUpdate = AutoUpdateManager.Instance.CheckDataUpdate();
		if (needUpdate) {
			// When already on the update scene with a registered UI, the download starts in place;
			// otherwise the update scene is loaded.
			if (SceneManager.Instance.isUpdateScene() && InterfaceManager.Instance.updateDataUI != null) {
				InterfaceManager.Instance.updateDataUI.StartUpdateGameData();
			} else {
				SceneManager.Instance.LoadScene(SceneDefine.Scene_Update, SceneEffect.SceneEffect_Null);
			}
			return true;
		}
		
		// With no data update needed, the start loading UI is told the check is finished, if one
		// is registered.
		if (InterfaceManager.Instance.startLoadingUI != null) {
			InterfaceManager.Instance.startLoadingUI.CheckUpdateCompleted();
		}

		return false;
	}
}
