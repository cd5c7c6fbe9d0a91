/*
 * Offers several ways to reach a web server and reports progress through shared flags that callers
 * poll: bDone for completion, bError for failure, and error or ErrorWeb for messages. HttpGet
 * starts an asynchronous GET. Its callbacks, RespCallback and then ReadCallBack, read the body in
 * 1024-byte chunks, decode it as UTF-8 into a cRequestState, and at end of stream copy it to
 * responseData and the cookie headers. HttpPost and HttpUploadFile build a multipart/form-data
 * body by hand and block until the response arrives. cr_httpDownloadFile and HttpDownloadData use
 * Unity's WWW inside coroutines. HttpDownloadFileAsync streams a response into a file through
 * respCallback and cb_readstream, which stop early once CanDownload is cleared.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Net;
using System.IO;
using System.Text;

/// <summary>
/// Carries one HttpGet request through its callbacks: the request and response, the open body
/// stream, a 1024-byte read buffer, the text decoded so far, and a UTF-8 decoder whose state
/// carries over from one chunk to the next.
/// </summary>
public class cRequestState
{
	private const int BUFFER_SIZE = 1024;
	
	public StringBuilder requestData;
	public byte[] BufferRead;
	public Decoder decoder = Encoding.UTF8.GetDecoder();
	
	public HttpWebRequest request;
	public HttpWebResponse response;
	public Stream streamResponse;
	
	public cRequestState()
	{
		BufferRead = new byte[BUFFER_SIZE];
		requestData = new StringBuilder("");
		request = null;
		streamResponse = null;
	}
}

public class WWWreal : MonoBehaviour
{
	#region declare
	
	/// <summary>
	/// error collects messages from HttpGet's synchronous start and from the WWW downloads, and
	/// ErrorWeb collects those raised inside the HttpGet callbacks. HttpGet and the callbacks
	/// append, so messages from earlier calls stay.
	/// </summary>
	public string error, ErrorWeb;
	/// <summary>
	/// Methods only ever set this on failure; just Start and HttpDownloadFile_CR clear it, so after
	/// one failure isError stays true through later calls until one of those runs.
	/// </summary>
	private bool bError = false;
	public cRequestState createRequestState;
	/// <summary>
	/// Each method clears this when it starts. HttpPost and HttpUploadFile set it even after a
	/// failed response, but failures in HttpGet, the WWW download and the async file download leave
	/// it false, so callers must also check isError.
	/// </summary>
	public bool bDone;
	private const int BUFFER_SIZE = 1024;
	/// <summary>
	/// Used only by the async file download, which reads into it and writes the same bytes to
	/// writeStream.
	/// </summary>
	public byte[] readBuffer = new byte[BUFFER_SIZE];
	public IAsyncResult result;
	public System.Net.WebRequest wrequest;
	public System.IO.Stream respStream;
	public System.IO.Stream writeStream;
	/// <summary>
	/// TotalLength comes from ContentLength, which is -1 when the server sends no length;
	/// CurrentLength grows by each chunk written, so 4096 written of 8192 means half done.
	/// </summary>
	public long TotalLength, CurrentLength;
	public string DownLoadPath = "";
	
	/// <summary>
	/// Set by HttpDownloadFileAsync. Clearing it from outside makes the next read callback close
	/// both streams and set bDone, which stops the download and keeps whatever part of the file was
	/// already written.
	/// </summary>
	public bool CanDownload = false;
	
	public string requestcookie = "";
	public string responsecookie = "";
	public string responseData = "";
	
	/// <summary>
	/// Kept from HttpGet so ReadCallBack can build the cookie headers once the body has been read.
	/// </summary>
	public System.Net.CookieContainer wwwcookie;
	
	public string GetRequestCookie()
	{
		return requestcookie;
	}
	
	public string GetResponseCookie()
	{
		return responsecookie;
	}
	
	public string text()
	{
		return responseData;
	}
	
	public string errorweb()
	{
		return ErrorWeb;
	}
	
	public bool isDone()
	{
		return bDone;
	}
	
	public bool isError()
	{
		return bError;
	}
	
	#endregion declare
	
	private void Start()
	{
		error = "";
		bError = false;
	}
	
	/// <summary>
	/// Returns at once; the body arrives later in responseData with bDone true. Proxy is null, so
	/// no proxy is used. mycookie must not be null: the log line calls GetCookies on it before the
	/// request starts, and a null lands in the general catch with bError set.
	/// </summary>
	public void HttpGet(string url, CookieContainer mycookie)
	{
		responseData = "";
		bDone = false;
		
		try
		{
			Uri builturi = new Uri(url);
			wwwcookie = mycookie;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(builturi);
			request.Proxy = null;
			request.Method = "GET";
			request.CookieContainer = mycookie;
			createRequestState = new cRequestState();
			createRequestState.request = request;
			Debug.Log(string.Format("WWWReal.HttpGet() : {0} {1}", url, mycookie.GetCookies(builturi).ToString()));
			// The request state, not this component, is the async state, so each callback finds
			// its own request, buffer and decoder.
			result = request.BeginGetResponse(new AsyncCallback(RespCallback), createRequestState);
			Debug.Log(string.Format("WWWReal.HttpGet() : {0}", result.ToString()));
		}
		catch (System.Net.ProtocolViolationException exception)
		{
			error += "ProtocolViolationException raised!\n";
			error += "Message: "; error += exception.Message + "\n";
			Debug.Log(string.Format("WWWReal.HttpGet() : {0}", error));
			bError = true;
		}
		catch (WebException exception)
		{
			error += "Web Exception raised!\n";
			error += "Message: "; error += exception.Message + "\n";
			error += "Status: "; error += exception.Status + "\n";
			Debug.Log(string.Format("WWWReal.HttpGet() : {0}", error));
			bError = true;
		}
		catch (System.Exception exception)
		{
			error += "System Exception raised!\n";
			error += "\nMessage: "; error += exception.Message + "\n";
			Debug.Log(string.Format("WWWReal.HttpGet() : {0}", error));
			bError = true;
		}
	}
	
	/// <summary>
	/// Runs once the response headers arrive. EndGetResponse completes the request and throws a
	/// WebException for HTTP error statuses; the first read is then queued with ReadCallBack.
	/// </summary>
	private void RespCallback(IAsyncResult asynchronousResult)
	{
		try
		{
			cRequestState requestState = (cRequestState)asynchronousResult.AsyncState;
			Debug.Log(string.Format("WWWReal.RespCallback() : {0}", requestState.request.RequestUri.ToString()));
			HttpWebRequest webRequest = requestState.request;
			requestState.response = (HttpWebResponse)webRequest.EndGetResponse(asynchronousResult);
			Stream respStream = requestState.response.GetResponseStream();
			requestState.streamResponse = respStream;
			IAsyncResult asyncRead = respStream.BeginRead(requestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), requestState);
			Debug.Log(string.Format("WWWReal.RespCallback() : {0}", asyncRead.ToString()));
		}
		catch (WebException exception)
		{
			ErrorWeb += "Exception raised! - RespCallback\n" + exception.Message + "\n";
			Debug.Log(string.Format("WWWReal.RespCallback() : {0}", ErrorWeb));
			bError = true;
		}
	}
	
	/// <summary>
	/// Each call consumes one chunk and queues the next read with itself as the callback, so the
	/// body is read as a chain of callbacks until EndRead returns 0. For example, a 2500-byte body
	/// may come as 1024, 1024 and 452 bytes, and then a 0 takes the else branch.
	/// </summary>
	private void ReadCallBack(IAsyncResult asyncResult)
	{
		cRequestState requestState = (cRequestState)asyncResult.AsyncState;
		try
		{
			Stream responseStream = requestState.streamResponse;
			int read = responseStream.EndRead(asyncResult);
			
			if (read > 0)
			{
				Debug.Log(string.Format("WWWReal.ReadCallBack() : {0} - {1}", requestState.request.RequestUri.ToString(), Encoding.UTF8.GetString(requestState.BufferRead, 0, read)));
				// Counting and then decoding through the same Decoder holds back an incomplete
				// UTF-8 sequence at the end of a chunk and finishes it with the next chunk.
				char[] chars = new char[requestState.decoder.GetCharCount(requestState.BufferRead, 0, read)];
				requestState.decoder.GetChars(requestState.BufferRead, 0, read, chars, 0);
				requestState.requestData.Append(chars);
				responseStream.BeginRead(requestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), requestState);
			}
			else
			{
				// An empty body leaves responseData as the empty string set at the start of
				// HttpGet.
				if (requestState.requestData.Length > 0)
				{
					responseData = requestState.requestData.ToString();
				}
				
				Debug.Log(string.Format("WWWReal.ReadCallBack() END : {0} - {1}", requestState.request.RequestUri.ToString(), requestState.requestData));
				responseStream.Close();
				// Both headers come from wwwcookie, so the container passed to HttpGet must
				// still be the one the request used. bDone turns true only once they are set.
				requestcookie = wwwcookie.GetCookieHeader(requestState.request.RequestUri);
				responsecookie = wwwcookie.GetCookieHeader(requestState.response.ResponseUri);
				bDone = true;
			}
		}
		catch (Exception exception)
		{
			ErrorWeb += "Exception raised! - ReadCallBack\n" + exception.Message + "\n";
			requestState.response.Close();
			bError = true;
		}
	}
	
	/// <summary>
	/// Sends nvc as multipart/form-data and blocks until the whole response is in responseData.
	/// bDone is set in finally, so it turns true even when the response fails. GetRequestStream and
	/// the body writes sit outside the try, so their exceptions reach the caller with bDone still
	/// false.
	/// </summary>
	public void HttpPost(string url, NameValueCollection nvc, CookieContainer mycookie)
	{
		bDone = false;
		// The hex tick count makes the boundary differ from call to call; no form value may
		// contain it.
		string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
		byte[] postboundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
		
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
		request.ContentType = "multipart/form-data; boundary=" + boundary;
		request.Method = "POST";
		request.KeepAlive = true;
		request.Credentials = System.Net.CredentialCache.DefaultCredentials;
		request.CookieContainer = mycookie;
		Stream requestStream = request.GetRequestStream();
		
		string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
		
		// name 과 value 를 읽어서 Normal TEXT를 전송하는 부분
		foreach (string key in nvc.Keys)
		{
			// Write an item to the request stream 
			requestStream.Write(postboundarybytes, 0, postboundarybytes.Length);
			// For key "a" with value "x", the part reads Content-Disposition: form-data; name="a",
			// a blank line, then x; the CRLF before the next boundary ends the value.
			string formitem = string.Format(formdataTemplate, key, nvc[key]);
			byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
			requestStream.Write(formitembytes, 0, formitembytes.Length);
		}
		
		// Write a footer on the request stream. 
		byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
		// The boundary with two trailing dashes closes the multipart body.
		requestStream.Write(trailer, 0, trailer.Length);
		requestStream.Close();
		
		// read response from the request 
		WebResponse response = null;
		try
		{
			response = request.GetResponse();
			Stream responseStream = response.GetResponseStream();
			StreamReader reader = new StreamReader(responseStream);
			
			// Only a successful response replaces responseData; on failure it keeps whatever an
			// earlier call left there.
			responseData = reader.ReadToEnd();
			response.Close();
		}
		catch (Exception ex)
		{
			Debug.Log("Error HttpPost:" + ex);
			
			if (response != null)
			{
				response.Close();
				response = null;
			}
			
			bError = true;
		}
		finally
		{
			request = null;
			bDone = true;
		}
	}
	
	/// <summary>
	/// Uses the same multipart layout as HttpPost, with the file appended as the last part under
	/// paramName. file is both the path opened and the filename sent, so a full path reaches the
	/// server as written. The response is only logged, not stored.
	/// </summary>
	public void HttpUploadFile(string url, string file, string paramName, string contentType, NameValueCollection nvc, CookieContainer mycookie)
	{
		bDone = false;
		string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
		byte[] postboundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
		
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
		request.ContentType = "multipart/form-data; boundary=" + boundary;
		request.Method = "POST";
		request.KeepAlive = true;
		request.Credentials = System.Net.CredentialCache.DefaultCredentials;
		request.CookieContainer = mycookie;
		Stream requestStream = request.GetRequestStream();
		
		string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
		
		// name 과 value 를 읽어서 Normal TEXT를 전송하는 부분
		foreach (string key in nvc.Keys)
		{
			// Write an item to the request stream 
			requestStream.Write(postboundarybytes, 0, postboundarybytes.Length);
			string formitem = string.Format(formdataTemplate, key, nvc[key]);
			byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
			requestStream.Write(formitembytes, 0, formitembytes.Length);
		}
		
		// Write a footer on the request stream. 
		requestStream.Write(postboundarybytes, 0, postboundarybytes.Length);
		
		// FILEBYTE 전송하는 부분
		string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
		// The boundary written just above opens this part; the header names the field, the file
		// and its content type, and ends with a blank line.
		string header = string.Format(headerTemplate, paramName, file, contentType);
		byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
		requestStream.Write(headerbytes, 0, headerbytes.Length);
		
		// fileStream 오픈하기
		FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
		
		// file을 조각내서 읽어서 전송하기 위함
		byte[] buffer = new byte[4096];
		int bytesRead = 0;
		try
		{
			// Copies 4096 bytes at a time; a 10000-byte file goes as 4096, 4096 and 1808 bytes,
			// and a Read of 0 ends the loop.
			while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
			{
				requestStream.Write(buffer, 0, bytesRead);
			}
		}
		catch
		{
			// A failed read or write still releases the file and the request stream.
			fileStream.Close();
			requestStream.Close();
			// The exception then reaches the caller with bDone still false and bError unchanged.
			throw;
		}
		
		// Close the file stream, we don't need it anymore. 
		fileStream.Close();
		
		byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
		requestStream.Write(trailer, 0, trailer.Length);
		requestStream.Close();
		
		// read response from the request 
		WebResponse response = null;
		try
		{
			response = request.GetResponse();
			Stream responseStream = response.GetResponseStream();
			StreamReader reader = new StreamReader(responseStream);
			
			Debug.Log("File uploaded, server response is: " + reader.ReadToEnd());
			response.Close();
		}
		catch (Exception ex)
		{
			Debug.Log("Error uploading file:" + ex);
			
			if (response != null)
			{
				response.Close();
				response = null;
			}
			
			bError = true;
		}
		finally
		{
			request = null;
			bDone = true;
		}
	}
	
	/// <summary>
	/// Meant to be yielded from a caller's coroutine: it clears both flags and resumes the caller
	/// only after the download coroutine ends.
	/// </summary>
	public IEnumerator HttpDownloadFile_CR(string url, string out_path)
	{
		Debug.Log(string.Format("[HttpDownloadFile_CR] start"));
		bDone = false;
		bError = false;
		
		yield return StartCoroutine(cr_httpDownloadFile(url, out_path));
	}
	
	/// <summary>
	/// Starts the download and returns. Unlike HttpDownloadFile_CR, it leaves bError as it was, so
	/// an earlier failure still shows.
	/// </summary>
	public void HttpDownloadFile(string url, string out_path)
	{
		bDone = false;
		StartCoroutine(cr_httpDownloadFile(url, out_path));
	}
	
	/// <summary>
	/// Downloads url with WWW and writes all its bytes to out_path, replacing any existing file.
	/// bDone turns true once the file step is reached, even if the stream could not be written;
	/// failures before that only set bError and error.
	/// </summary>
	protected IEnumerator cr_httpDownloadFile(string url, string out_path)
	{
		Debug.Log(string.Format("[cr_httpDownloadFile] start"));
		WWW www = null;
		try
		{
			// Start download
			www = new WWW(url);
		}
		catch (Exception e)
		{
			bError = true;
			error = "[cr_httpDownloadFile] Exception : " + e.Message;
			Debug.LogWarning(error);
		}
		
		if (www != null)
		{
			// Wait for download to complete
			yield return www;
			
			if (www.isDone && string.IsNullOrEmpty(www.error))
			{
				string save_path = Path.GetDirectoryName(out_path);
				// Missing parent directories are created first, so out_path may point into a new
				// folder; a bare file name has none.
				if (save_path != string.Empty && Directory.Exists(save_path) == false)
				{
					Directory.CreateDirectory(save_path);
				}
				Stream stream = File.Open(out_path, System.IO.FileMode.Create);
				
				if (stream.CanWrite)
				{
					stream.Write(www.bytes, 0, www.bytes.Length);
				}
				else
				{
					bError = true;
					error = out_path + " can't write!";
					Debug.LogWarning(error);
				}
				
				stream.Close();
				bDone = true;
			}
			else
			{
				bError = true;
				error = "WWW download failed: " + www.error;
				Debug.LogWarning(error);
			}
		}
		else
		{
			bError = true;
			error = "WWW is null";
			Debug.LogWarning(error);
		}
	}
	
	public delegate void CB_httpDownloadData(byte[] _data);
	/// <summary>
	/// The callback gets the downloaded bytes, or null when the WWW could not be created or the
	/// download failed; a null callback is allowed.
	/// </summary>
	public static IEnumerator HttpDownloadData(string _url, CB_httpDownloadData _cb_func)
	{
		// Being static, it runs only when some MonoBehaviour starts it with StartCoroutine, and it
		// touches no instance flags.
		WWW www = null;

		try
		{
			// Start download
			www = new WWW(_url);
		}
		catch (Exception e)
		{
			Debug.LogWarning(string.Format("[HttpDownloadData] Exception : {0}", e.Message));
		}
		
		if (www != null)
		{
			// Wait for download to complete
			yield return www;
			
			if (www.isDone)
			{
                if(_cb_func != null)
                    _cb_func(string.IsNullOrEmpty(www.error) ? www.bytes : null);
			}
		}
        else
        {
            if (_cb_func != null)
                _cb_func(null);
        }
	}
	
	/// <summary>
	/// Streams url into out_path without a coroutine. The component itself is the async state, so
	/// the static callbacks update its fields and flags.
	/// </summary>
	public void HttpDownloadFileAsync(string url, string out_path)
	{
		bDone = false;
		CanDownload = true;
		DownLoadPath = out_path;
		wrequest = System.Net.WebRequest.Create(url);
		wrequest.Timeout = 100000;
		if (wrequest != null)
		{
			wrequest.BeginGetResponse(new AsyncCallback(respCallback), this);
		}
	}

	/// <summary>
	/// Opens the response body and the output file, where FileMode.Create replaces an existing
	/// file. It resets CurrentLength, records TotalLength, and queues the first read into
	/// readBuffer with cb_readstream.
	/// </summary>
	static void respCallback(IAsyncResult ar)
	{
		WWWreal wRequest = (WWWreal)ar.AsyncState;
		try
		{
			if (wRequest.wrequest != null)
			{
				System.Net.WebResponse response = wRequest.wrequest.EndGetResponse(ar);
				wRequest.respStream = response.GetResponseStream();
				wRequest.writeStream = System.IO.File.Open(wRequest.DownLoadPath, FileMode.Create);
				wRequest.CurrentLength = 0;
				wRequest.TotalLength = response.ContentLength;
				if (wRequest.writeStream.CanWrite && wRequest.respStream.CanRead && wRequest.CanDownload)
				{   
					wRequest.respStream.BeginRead(wRequest.readBuffer, 0, BUFFER_SIZE, new AsyncCallback(cb_readstream), wRequest);
				}
				else
				{
					// Ends as cb_readstream does when CanDownload is cleared.
					wRequest.respStream.Close();
					wRequest.writeStream.Close();
					wRequest.bDone = true;
				}
			}
			
		}
		catch(System.Net.WebException webException)
		{
			Debug.LogWarning("WebException!! msg : "+ webException.Message + " status : " + webException.Status);
			failDownload(wRequest);
		}
		catch(System.Exception exception)
		{
			UnityEngine.Debug.LogError("Unkwon error!! msg : " + exception.Message);
			failDownload(wRequest);
		}
	}

	/// <summary>
	/// Ends an async download that failed: the streams it opened are closed and bError is set.
	/// </summary>
	static void failDownload(WWWreal wRequest)
	{
		if (wRequest.respStream != null)
			wRequest.respStream.Close();
		if (wRequest.writeStream != null)
			wRequest.writeStream.Close();
		wRequest.bError = true;
	}

	/// <summary>
	/// Writes each chunk and queues the next read, adding the chunk's size to CurrentLength; with
	/// TotalLength 3000, reads of 1024, 1024 and 952 bring it to 3000 before a 0 read ends the
	/// chain. When writeStream cannot be written, the chain stops after a warning without setting
	/// bDone or bError.
	/// </summary>
	static void cb_readstream(System.IAsyncResult ar)
	{
		WWWreal wRequest = (WWWreal)ar.AsyncState;
		try
		{
			int bytesRead = wRequest.respStream.EndRead(ar);
			if (bytesRead > 0 && wRequest.CanDownload)
			{
				if (wRequest.writeStream.CanWrite)
				{
					wRequest.CurrentLength = bytesRead + wRequest.CurrentLength;
					wRequest.writeStream.Write(wRequest.readBuffer, 0, bytesRead);
					wRequest.respStream.BeginRead(wRequest.readBuffer, 0, BUFFER_SIZE, new AsyncCallback(cb_readstream), wRequest);
				}
				else
				{
					Debug.LogWarning("[cb_readstream]WriteStream is not avilable");
				}
			}
			else
			{
				wRequest.respStream.Close();
				wRequest.writeStream.Close();
				wRequest.bDone = true;
				
				// After this, a finished download and a cancelled one both leave CanDownload
				// false.
				wRequest.CanDownload = false;
			}
			
		}
		catch (System.Exception exception)
		{
			UnityEngine.Debug.Log("[cb_readstream]Exception msg : " + exception.Message);
			failDownload(wRequest);
		}
	}
}
