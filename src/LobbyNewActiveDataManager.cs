/*
 * Tracks which lobby icons should show a NEW marker and persists that list in a documents file.
 * Init loads the file once. AddLobbyNewActiveData and RemoveLobbyNewActiveData change the list and
 * then rewrite the whole file. An add also tells the lobby, when one exists, to show that icon's
 * marker. The file holds an Int32 entry count followed by one length-prefixed JSON string per
 * entry, which ReadLobbyNewActiveData reads back in the same order.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;


public class LobbyNewActiveDataManager : kSingleton<LobbyNewActiveDataManager>
{
    /// <summary>
    /// NEW! 표시해야 할 데이터 목록
    /// </summary>
    public List<LobbyNewActiveData> lobbyNewActiveDataList = new List<LobbyNewActiveData>();

    public eInfoCompleteState currentState;

	public int serverMailUpdateTime;

	/// <summary>
	/// This guards Init so the file is read only once; ClearLobbyNewActiveData resets it so the
	/// next Init reads again.
	/// </summary>
	private bool isReadFile =false;

    /// <summary>
    /// 파일명
    /// </summary>
    private string saveLobbyNewActiveFileName = "lobbynewactive.bytes";


    public void Init()
    {
        if(isReadFile == false)
        {
            ReadLobbyNewActiveData();
        
            isReadFile = true;
        }
    }
    #region File IO

    /// <summary>
    /// 파일 읽어 새로운 데이터 교체작업 
    /// </summary>
    private void ReadLobbyNewActiveData()
    {
        // Any read or parse error is swallowed. The list is cleared before entries are added, so a
        // failure midway leaves only the entries read before it. A missing file leaves the list as
        // it is.
        try
        {
            string filePath = GlobalFunction.pathForDocumentsFile(saveLobbyNewActiveFileName);
            if (File.Exists(filePath))
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        lobbyNewActiveDataList.Clear();
                        string json = string.Empty;
                        LobbyNewActiveData newData = null;
                        int dataCount = br.ReadInt32();
                        for (int i = 0; i < dataCount; i++)
                        {
                            json = br.ReadString();
                            // An entry saved as JSON null comes back as a null element, which the
                            // lookup and remove loops skip.
                            newData = JsonConvert.DeserializeObject<LobbyNewActiveData>(json);
                            lobbyNewActiveDataList.Add(newData);
                        }
                        br.Close();
                        ms.Close();
                    }
                }
            }
        }
        catch
        {
        }
    }


    /// <summary>
    /// 파일 기록
    /// </summary>
    private void WriteLobbyNewActiveData()
    {
        string filePath = GlobalFunction.pathForDocumentsFile(saveLobbyNewActiveFileName);
        // FileMode.Create truncates any existing file, so each write replaces the whole saved
        // list; with two entries the file holds the count 2 followed by two strings.
        using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
        {
            using (BinaryWriter bw = new BinaryWriter(file))
            {
                string json = string.Empty;
                bw.Write(lobbyNewActiveDataList.Count);
                bw.Flush();
                for (int i = 0; i < lobbyNewActiveDataList.Count; i++)
                {
                    // Icon types are stored as ints, for example Lobby_Mail is saved as
                    // lobbyIconType 5, so reordering eLobbyIconType changes what existing files
                    // mean.
                    json = JsonConvert.SerializeObject(lobbyNewActiveDataList[i]);
                    bw.Write(json);
                    bw.Flush();
                }

                bw.Close();
                file.Close();
            }
        }
    }

    #endregion

    #region 로비 아이콘 타입이 포함되어있는 검사

    /// <summary>
    /// 로비 아이콘 타입이 포함되어있는 검사
    /// </summary>
    public bool ContainsToLobbyIconType(eLobbyIconType _type)
    {
        for (int i = 0; i < lobbyNewActiveDataList.Count; i++)
        {
            if (null != lobbyNewActiveDataList[i])
            {
                // The match is on the stored int value, and the first such entry ends the search.
                if (lobbyNewActiveDataList[i].lobbyIconType == (int)_type)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion

    #region 새로운 예외 아이콘 추가

    /// <summary>
    /// 새로운 예외 아이콘 추가
    /// </summary>
    public void AddLobbyNewActiveData(eLobbyIconType _type)
    {
        //리스트에된 로비 아이콘 타입이 없을 경우
        if (false == ContainsToLobbyIconType(_type))
        {
            //새로운 데이터 생성 
            LobbyNewActiveData newData = new LobbyNewActiveData();
            newData.lobbyIconType = (int)_type;
            newData.isActive = 1;

            // The file is written before the lobby is notified, so the marker is saved even when
            // no lobby is loaded.
            lobbyNewActiveDataList.Add(newData);
            //파일 저장 
            WriteLobbyNewActiveData();
            //로비가 존재할 경우
            if (null != Lobby.singletone)
            {
                Lobby.singletone.SetUiLobbyNewIconActiveToType(_type,true);
            }
        }
    }

    #endregion

    #region 해당하는 로비 아이콘 타입 지우기

    /// <summary>
    /// 일치하는 로비 아이콘 타입 지우기
    /// </summary>
    public void RemoveLobbyNewActiveData(eLobbyIconType _type)
    {
        for (int i = 0; i < lobbyNewActiveDataList.Count; i++)
        {
            if (null != lobbyNewActiveDataList[i])
            {
                if (lobbyNewActiveDataList[i].lobbyIconType == (int)_type)
                {
                    // Only the first matching entry is removed and saved; when nothing matches,
                    // the file is not rewritten.
                    lobbyNewActiveDataList.Remove(lobbyNewActiveDataList[i]);
                    WriteLobbyNewActiveData();
                    break;
                }
            }
        }
    }

    #endregion

    #region 로비 예외 리스트 초기화

    /// <summary>
    /// 로비 예외 리스트 초기화
    /// </summary>
    public void ClearLobbyNewActiveData()
    {
		// The file is rewritten with a count of 0, so a later Init reads back an empty list.
		isReadFile = false;
        lobbyNewActiveDataList.Clear();
        WriteLobbyNewActiveData();
    }

    #endregion

    /// <summary>
    /// NEW 데이터 구조체
    /// </summary>
    public class LobbyNewActiveData
    {
        public int lobbyIconType = (int)eLobbyIconType.None;
        public int isActive;//NEW 표시 활성화 여부

        public LobbyNewActiveData()
        {
        }
    }

    /// <summary>
    /// NEW 출력 해야할 로비 아이콘들
    /// </summary>
    public enum eLobbyIconType
    {
        /// <summary>
        /// None is the default for a new entry; the other members count up from 0, so
        /// Lobby_Offerwall is 16.
        /// </summary>
        None = -1,
        Lobby_FishBook = 0,//도감
        Lobby_Ranking,//랭킹보드
        Lobby_Achievement,//업적
        Lobby_Mission,//퀘스트
        Lobby_Friends,//친구
        Lobby_Mail,//메일
        Lobby_Gacha,//비밀상자
        Lobby_NormalShop,//상점
        Lobby_MyBag,//가방
        Lobby_Pond,//연못
        Lobby_Catcher,//채비
        Lobby_Tuning,//튜닝
        Lobby_Production,//제작
        Lobby_Contest,//콘테스트
        Lobby_Package,//패키지
        Lobby_DailyMission,//일일퀘스트
		Lobby_Offerwall
    }

    /// <summary>
    /// 완료 처리 상태
    /// </summary>
    [Flags]
    public enum eInfoCompleteState
    {
        /// <summary>
        /// The values combine bitwise; for example, CatcherInfo | MailInfo is 5.
        /// </summary>
        None = 0,
        CatcherInfo = 1 << 0,
        TuningInfo = 1 << 1,
        MailInfo = 1 << 2,
    }
}
