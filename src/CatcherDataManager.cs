/*
 * Keeps the client's catcher state: server catcher records, the scene point objects keyed by
 * catcher table index, and a saved list of push entries. Init loads the push entries from a binary
 * file and marks a request as due; the next LateUpdate sends the catcher info request, or for
 * accounts below level 3 just marks that step complete. A successful reply redraws every point
 * through UpdateCatcherInfo and starts UpdateCatcherGetNew. UpdateCatcherGetNew waits until
 * getUpdateTime plus updateIntervalTime, then sends a get-new request, whose successful reply
 * redraws the points and schedules the next wait. The push file is rewritten in full on each add
 * or remove.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Delta;
using Device_;

public class CatcherDataManager : kSingletonPersistent<CatcherDataManager>
{
	/// <summary>
	/// One saved push entry: the catcher info id, the finish time in Unix seconds, and the push ID.
	/// ReadCatcherPushInfo drops entries whose finish time has already passed.
	/// </summary>
	public class CatcherPushInfo
	{
		public int catcherInfoId;
		public int pushFinishTime;
		public string pushID = string.Empty;
	};

	// 서버 시간
	public int getUpdateTime;
	// getUpdateTime 이후 refreshTimeSecInterval 마다 갱신
	public int updateIntervalTime;

	[HideInInspector]
	public int dummyWaitTime = 10; // 임시 Dummy 데이터
	public int catcherInfoMaxCount = 3;			// 최대 저장 갯수
	public int catcherPointUpdateTime = 300;	// 테스트

	/// <summary>
	/// Shortest wait UpdateCatcherGetNew will schedule, and the retry delay after a get-new failure
	/// with return code 617. For example, 4 seconds remaining becomes a 10 second wait.
	/// </summary>
	const float minimalIntervalSec = 10;	// 최소 재요청 시간	

	/// <summary>
	/// Recomputed on each UpdateCatcherInfo as the number of shown catchers that have no start or
	/// finish time yet.
	/// </summary>
	int startCatcherCount = 0;

	/// <summary>
	/// Keyed by catcher table index (the record's tiCatcher), not by record idx, and filled through
	/// AddCatcherPoint.
	/// </summary>
	Dictionary<int, CatcherPointInfo> catcherPointInfoList = new Dictionary<int, CatcherPointInfo>(); // 캐쳐 정보 리스트

	System.DateTime utc_UpdateTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
	System.DateTime utc_CheckedTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );	// 캐쳐ID 해당 마지막 시간
	/// <summary>
	/// Unix epoch base. UpdateCatcherInfo copies it into utc_CheckedTime before adding each fiTime,
	/// so every catcher's time starts from the epoch.
	/// </summary>
	System.DateTime utc_ResetTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

	/// <summary>
	/// Server records, looked up by idx or by type. Both lookups return the first match.
	/// </summary>
	public List<Delta.Protocol.CatcherInfo> catcherInfoList = new List<Delta.Protocol.CatcherInfo>();

	/// <summary>
	/// Set by Init so that the next LateUpdate sends exactly one info request.
	/// </summary>
	bool isLateDirty;

	List<CatcherPushInfo> catcherPushInfoList = new List<CatcherPushInfo>();
	/// <summary>
	/// Stored in the documents folder through GlobalFunction.pathForDocumentsFile.
	/// </summary>
	string saveCatcherPushInfoFileName = "savetuningcatcherinfo.bytes";

	/// <summary>
	/// Must be called for the first info request to go out. It also reloads the saved push entries.
	/// </summary>
	public void Init() // 초기화
	{
		isLateDirty = true;
		ReadCatcherPushInfo();
	}

	void OnDestroy()
	{
		if( catcherPointInfoList != null )
		{
			catcherPointInfoList.Clear();
		}

		if( catcherInfoList != null )
		{
			catcherInfoList.Clear();
		}

		if( catcherPushInfoList != null )
		{
			catcherPushInfoList.Clear();
		}

		StopAllCoroutines();

		// 소멸
		kSingletonPersistent<CatcherDataManager>._instance = null;
	}

	// 캐쳐 정보 리스트 삭제
	public void ClearCatcherPointInfo()
	{
		catcherPointInfoList.Clear();
	}
		
	#region <-- 서버 연동 -->

	void LateUpdate()
	{
		if( isLateDirty )
		{
			// The flag is cleared before sending, so each Init produces a single request.
			isLateDirty = false;
			SendCatcherInfo();
		}
	}

	// 캐쳐 정보 요청
	public void SendCatcherInfo()
	{
		// No request is made below level 3, but the CatcherInfo completion bit is still set so the
		// lobby state is not left without it.
		if( Global.account.userInfo.Level < 3 )
		{
			kSingleton<LobbyNewActiveDataManager>.Instance.currentState |= LobbyNewActiveDataManager.eInfoCompleteState.CatcherInfo;
		}
		else
		{
			StartCoroutine(cSendCatcherInfo());
		}
	}

	IEnumerator cSendCatcherInfo()
	{
		// Polls once per frame until the first user info update has arrived.
		while( !Global.account.firstUserInfoUpdated )
		{
			yield return null;
		}

		Delta.Protocol.CatcherInfoReq message = new Delta.Protocol.CatcherInfoReq();

		Protocol_CATCHER_Info protocol = Protocol_CATCHER_Info.Send(message, OnEvent_CatcherInfo);

		// Keeps the coroutine alive until the exchange finishes. The reply is handled in
		// OnEvent_CatcherInfo.
		while (!protocol.bDone)
		{
			yield return protocol.Wait();
		}
	}
	void OnEvent_CatcherInfo(object protocol, bool success)	
	{
		// The completion bit is set only on success. A failure just logs and schedules nothing.
		if( success )
		{
			if( catcherInfoList != null )
			{
				UpdateCatcherInfo();
				UpdateCatcherGetNew();
			}
			kSingleton<LobbyNewActiveDataManager>.Instance.currentState |= LobbyNewActiveDataManager.eInfoCompleteState.CatcherInfo;
		}
		else
		{
			Debug.Log("SendCatcherInfo Failed!!");
		}
	}

	// 캐쳐 정보 가져오기
	public Delta.Protocol.CatcherInfo GetCatcherInfo( int id )
	{
		// Linear search by idx. Returns null when no record matches.
		for( int i=0; i<catcherInfoList.Count; ++i )
		{
			if( catcherInfoList[i].idx == id )
			{
				return catcherInfoList[i];
			}
		}
		return null;
	}

	// 캐쳐 정보 가져오기
	public Delta.Protocol.CatcherInfo GetCatcherInfo(Delta.Protocol.CatcherInfo.eType catcherType)
	{
		if( null != catcherInfoList && catcherInfoList.Count > 0)
		{
			for(int i=0; i<catcherInfoList.Count; ++i)
			{
				// The enum is compared as an int against the stored type, and the first match
				// wins.
				if(catcherInfoList[i].type == (int)catcherType)
				{
					return catcherInfoList[i];
				}
			}
		}

		return null;
	}

	// 캐쳐 정보 삭제
	void RemoveCatcherInfo( int idx )
	{
		// Removes every record with this idx, including duplicates.
		catcherInfoList.RemoveAll( x => x.idx == idx );
	}

	// 캐쳐 포인트 가져오기
	public CatcherPointInfo GetCatcherPointByTableIndex( int catcherTableIndex )
	{
		if( catcherPointInfoList != null && catcherPointInfoList.ContainsKey(catcherTableIndex) )
		{
			return catcherPointInfoList[catcherTableIndex];
		}

		return null;
	}

	public CatcherPointInfo GetCatcherPointByIdx( int idx )
	{
		// Two steps: idx to record, then the record's tiCatcher to point. Returns null if either
		// step finds nothing.
		Delta.Protocol.CatcherInfo info = GetCatcherInfo( idx );
		if( info == null )
		{
			return null;
		}

		return GetCatcherPointByTableIndex( info.tiCatcher );
	}
	// 캐쳐 포인트 넣어주기
	public void AddCatcherPoint( int catcherTableIndex, CatcherPointInfo pointInfo )
	{
		// The indexer adds or replaces, so registering the same table index again swaps in the new
		// point.
		catcherPointInfoList[catcherTableIndex] = pointInfo;
	}

	// 캐쳐 포인트 선택
	public void SelectCatcherPoint( int idx )
	{
		CatcherPointInfo pointInfo = GetCatcherPointByIdx(idx);

		if( pointInfo != null )
		{
			pointInfo.SelectCatcherPoint();
		}
	}

	// 캐쳐 결과 보내고 난 뒤
	public void FinishCatcherPoint( int idx )
	{
		// Hides the point and drops the record. The point stays in the dictionary for later reuse.
		CatcherPointInfo pointInfo = GetCatcherPointByIdx(idx);

		if( pointInfo != null )
		{
			UnityHelper.SetActive( pointInfo, false );
		}

		RemoveCatcherInfo( idx );
	}

	public void ShowCatcherStartEffect( int idx )
	{
		CatcherPointInfo pointInfo = GetCatcherPointByIdx(idx);
		
		if( pointInfo != null )
		{
			pointInfo.ShowCatcherStartEffect();
		}
	}
			
	// 서버로 부터 받은 정보 셋팅
	public void SetCatcherInfo( Delta.Protocol.CatcherInfo info )
	{
		if( info == null )
		{
			return;
		}

		// Copies the fields onto each existing record with the same idx. A record with a new idx
		// is not added, but the points are redrawn either way.
		for( int i=0; i<catcherInfoList.Count; ++i )
		{
			if( info.idx == catcherInfoList[i].idx )
			{
				catcherInfoList[i].idx = info.idx;
				catcherInfoList[i].stTime = info.stTime;
				catcherInfoList[i].fiTime = info.fiTime;
				catcherInfoList[i].tiCatcher = info.tiCatcher;
				catcherInfoList[i].type = info.type;
			}
		}

		UpdateCatcherInfo();
	}
				
	// 캐쳐 정보 갱신
	void UpdateCatcherInfo()
	{
		// Hides every point first, so only points that still have a record are shown again below.
		ResetCatcherPointInfoList();

		int idx = 0;
		startCatcherCount = 0;
		for( int j=0; j<catcherInfoList.Count; ++j )
		{
			idx = catcherInfoList[j].idx;

			CatcherPointInfo pointInfo = GetCatcherPointByIdx(idx);
			if( pointInfo != null )
			{
				UnityHelper.SetActive( pointInfo.gameObject, true );

				pointInfo.CreateCatcherPointUi( catcherInfoList[j] );

				// A missing start or finish time means the catcher has not been started yet.
				if(catcherInfoList[j].stTime <= 0 || catcherInfoList[j].fiTime <= 0)
				{
					pointInfo.SetCatcherState( UI_CatcherPoint.eCatcherPointState.State_Start );
					++startCatcherCount;
				}
				else
				{
					// fiTime is read as Unix seconds. For example, fiTime 1000 gives epoch plus
					// 1000 seconds, converted to local time for the comparison with DateTime.Now.
					utc_CheckedTime = utc_ResetTime;
					utc_CheckedTime = utc_CheckedTime.AddSeconds( catcherInfoList[j].fiTime );
					utc_CheckedTime = utc_CheckedTime.ToLocalTime(); // 서버 시간 -> 로컬 시간

					// A future finish shows the remaining whole seconds, so 90.7 seconds becomes
					// 90. A finish at or before now shows Finish and adds the lobby catcher icon.
					if( utc_CheckedTime > System.DateTime.Now )
					{
						TimeSpan timeSpan = utc_CheckedTime - System.DateTime.Now;

						pointInfo.SetCatcherState( UI_CatcherPoint.eCatcherPointState.State_Ing );
						pointInfo.SetFinishTime( (int)(timeSpan.TotalSeconds) );
					}
					else
					{
						// 끝난거
						pointInfo.SetCatcherState( UI_CatcherPoint.eCatcherPointState.State_Finish );
						kSingleton<LobbyNewActiveDataManager>.Instance.AddLobbyNewActiveData( LobbyNewActiveDataManager.eLobbyIconType.Lobby_Catcher );
					}
				}
			}
		}

		// An open catcher list shows the new data.
		foreach( UI_CatcherListPopup listPopup in FindObjectsOfType<UI_CatcherListPopup>() )
		{
			listPopup.Refresh();
		}
	}


	#endregion

	#region <-- 면적 획득 -->

	/// <summary>
	/// With getUpdateTime T and updateIntervalTime 300: at T+100 it waits 200 seconds, at T+295 it
	/// waits the 10 second minimum, and from T+300 on it sends a Normal, non-free request that
	/// waits for the list popup to close.
	/// </summary>
	public void UpdateCatcherGetNew()
	{
		// 다음 체크 시간 초과시 다시 요청
		System.DateTime nextCheckStartDatetime = TimeUtility.FromUnixTimeToDateTime(getUpdateTime).AddSeconds(updateIntervalTime);
		TimeSpan resultTimeSpan = nextCheckStartDatetime - System.DateTime.UtcNow;

		if( resultTimeSpan.TotalSeconds <= 0 )
		{
			StartCoroutine(cSendCatcherGetNew(false, Delta.Protocol.CatcherInfo.eType.Normal, true));
		}
		else
		{
			float resultWaitTime;
			if (resultTimeSpan.TotalSeconds > minimalIntervalSec)
				resultWaitTime = (float)resultTimeSpan.TotalSeconds;
			else
				resultWaitTime = minimalIntervalSec;
				
			StartCoroutine(cWaitSendCatcherGetNew(resultWaitTime));
		}
			
	}

	void ResetCatcherPointInfoList()
	{
		if( catcherPointInfoList != null )
		{
			// Null point values are skipped.
			Dictionary<int,CatcherPointInfo>.Enumerator enumer = catcherPointInfoList.GetEnumerator();

			while( enumer.MoveNext() )
			{
				CatcherPointInfo pointInfo = enumer.Current.Value;

				if( null != pointInfo )
				{
					UnityHelper.SetActive( pointInfo.gameObject, false );
				}
			}
		}
	}

	IEnumerator cWaitSendCatcherGetNew( float waitTime )
	{
		Debug.Log( string.Format("cWaitSendCatcherGetNew!! StartTime = [{0}]", waitTime.ToString()) );

		yield return new WaitForSeconds( waitTime );
		// Re-checks the timing after the wait instead of sending at once, so a getUpdateTime
		// changed in the meantime moves the next request.
		UpdateCatcherGetNew();
	}

	// 획득 요청 하기
	public IEnumerator cSendCatcherGetNew( bool isFree, Delta.Protocol.CatcherInfo.eType catcherType, bool waitingForPopup)
	{
		// With waitingForPopup set, the request is held each frame while the catcher list popup is
		// on top.
		while(waitingForPopup && UI_PopupManager.sIsTopPopup<UI_CatcherListPopup>())
			yield return null;
		
		// isFree is sent as 1 or 0.
		Protocol_CATCHER_GetNew protocol = Protocol_CATCHER_GetNew.Send(new Delta.Protocol.CatcherGetNewReq(){Type = (int)catcherType, IsFree = Convert.ToInt32(isFree)}, OnEvent_CatcherGetNew);

		while (!protocol.bDone)
		{
			yield return protocol.Wait();
		}
	}

	// 획득 요청 보내고 난 뒤
	void OnEvent_CatcherGetNew(object protocol, bool success)
	{
		if( success )
		{
			UpdateCatcherInfo();
			UpdateCatcherGetNew();

			Protocol_CATCHER_GetNew catcherGetNew = protocol as Protocol_CATCHER_GetNew;

			if(catcherGetNew != null)
			{
				if(catcherGetNew.ResData.Cash.HasValue)
				{
					// A negative result is treated as cash spent, and the tracked amount is its
					// negation: -50 tracks 50. Only Cash_1 and Cash_2 map to a goods ID, so other
					// types track nothing.
					int outUseCash = Global.account.UpdateCash(catcherGetNew.ResData.Cash.Value);
					UI_AccountTopInfo.sUpdateMoveToCash(true);

					if(outUseCash < 0)
					{
						string goodID = string.Empty;
						switch((Delta.Protocol.CatcherInfo.eType)catcherGetNew.ParamData.Type)
						{
						case Delta.Protocol.CatcherInfo.eType.Cash_1:
							goodID = "CatcherOpen1";
							break;
						case Delta.Protocol.CatcherInfo.eType.Cash_2:
							goodID = "CatcherOpen2";
							break;
						}

						if(false == string.IsNullOrEmpty(goodID))
						{
							ValuePotionManager.TrackEvent("Gem_Spend",
							                              goodID,
							                              string.Empty,
							                              -outUseCash);
						}
					}
				}
			}
		}
		else
		{
			Protocol_CATCHER_GetNew catcherGetNew = (Protocol_CATCHER_GetNew)protocol;

			if( catcherGetNew != null )
			{
				// Only return code 617 schedules a retry, after minimalIntervalSec. Any other
				// failure ends the get-new cycle until something calls UpdateCatcherGetNew again.
				if( catcherGetNew.returnCode == 617 )
				{
					StartCoroutine(cWaitSendCatcherGetNew(minimalIntervalSec));
				}
			}
		}	
	}
	#endregion

	#region <-- 캐쳐 푸쉬 관련 -->

	// 캐쳐 푸쉬 정보 가져오기
	void ReadCatcherPushInfo()
	{
		string path = GlobalFunction.pathForDocumentsFile( saveCatcherPushInfoFileName );

		// File layout: an int32 count, then per entry an int32 id, an int32 finish time and a
		// length-prefixed string, matching WriteCatcherPushInfo. If the file is missing, the list
		// is left unchanged.
		if( System.IO.File.Exists(path) )
		{
			byte[] readBytes = System.IO.File.ReadAllBytes(path);
			using( System.IO.MemoryStream memory = new System.IO.MemoryStream( readBytes ) )
			{
				using( System.IO.BinaryReader binReader = new System.IO.BinaryReader( memory ) )
				{
					catcherPushInfoList.Clear();

					int pushCount = binReader.ReadInt32();

					CatcherPushInfo setInfo;
					for( int i=0; i<pushCount; ++i )
					{
						setInfo = new CatcherPushInfo();

						setInfo.catcherInfoId = binReader.ReadInt32();
						setInfo.pushFinishTime = binReader.ReadInt32();
						setInfo.pushID = binReader.ReadString();

						System.DateTime checkDateTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
						checkDateTime = checkDateTime.AddSeconds( setInfo.pushFinishTime );
						checkDateTime = checkDateTime.ToLocalTime();

						// Expired entries are dropped only from memory. The file keeps them until
						// the next write.
						if( checkDateTime > System.DateTime.Now )
						{
							catcherPushInfoList.Add( setInfo );
						}
					}

					binReader.Close();
					memory.Close();
				}
			}
		}
	}

	// 캐쳐 푸쉬 정보 저장
	void WriteCatcherPushInfo()
	{
		string path = GlobalFunction.pathForDocumentsFile(saveCatcherPushInfoFileName);

		// FileMode.Create replaces any existing file, so the whole list is written each time.
		using( System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write ) )
		{
			using( System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs) )
			{
				writer.Write( catcherPushInfoList.Count );

				for( int i=0; i<catcherPushInfoList.Count; ++i )
				{
					writer.Write( catcherPushInfoList[i].catcherInfoId );
					writer.Write( catcherPushInfoList[i].pushFinishTime );
					writer.Write( catcherPushInfoList[i].pushID );

					writer.Flush();
				}

				writer.Close();
				fs.Close();
			}
		}
	}

	// 캐쳐 푸쉬 정보 추가
	public void AddCatcherPushInfo( int _catcherInfoId, int _time ,  string _pushID )
	{
		if( catcherPushInfoList != null )
		{
			CatcherPushInfo setInfo = new CatcherPushInfo();
			setInfo.catcherInfoId = _catcherInfoId;
			setInfo.pushFinishTime = _time;
			setInfo.pushID = _pushID;
			catcherPushInfoList.Add( setInfo );
		}

		WriteCatcherPushInfo();
	}

	// 캐쳐 푸쉬 정보 삭제
	public void RemoveCatcherPushInfo( int _catcherInfoId)
	{
		// Removes only the first matching entry, and saves even when nothing matched.
		if( catcherPushInfoList != null )
		{
			for( int i=0; i<catcherPushInfoList.Count; ++i )
			{
				if( catcherPushInfoList[i].catcherInfoId == _catcherInfoId )
				{
					catcherPushInfoList.Remove( catcherPushInfoList[i] );
					break;
				}
			}
		}

		WriteCatcherPushInfo();
	}

	// 캐쳐 푸쉬 정보에서 ID 뽑아내기
	public string GetCatcherPushInfoToID( int _catcherInfoId )
	{
		// Returns an empty string when no entry has this id.
		if( catcherPushInfoList != null )
		{
			for( int i=0; i<catcherPushInfoList.Count; ++i )
			{
				if( catcherPushInfoList[i].catcherInfoId == _catcherInfoId )
				{
					return catcherPushInfoList[i].pushID;
				}
			}
		}

		return string.Empty;
	}
	#endregion
}
