/*
 * Wraps one FileStream, opened or created under Application.dataPath, for reading and writing
 * UTF-8 text. The stream stays open until Close.
 */
using UnityEngine;
using System.Text;
using System.IO;

public class TextFileStream  
{
    /// <summary>
    /// Returns Application.dataPath plus '/' on iPhone and on every other platform alike.
    /// </summary>
    public string Path
    {
        get
        {
            string m_path = null;
     	    if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                m_path = Application. dataPath+"/";
            }
            else
            {
                m_path = Application. dataPath+"/";
            }    
            return m_path;
        }
    }
    private FileStream m_fileStream;
    
    public TextFileStream(string fileName)
    {
        string path =   Path + fileName;
    	m_fileStream = new FileStream (path, FileMode.OpenOrCreate);
    }

    public bool Writer(string content){
        if (m_fileStream == null) {
			return false;
		}
        byte[] buffer=System.Text.Encoding.UTF8.GetBytes(content);
    	m_fileStream.Write(buffer,0,buffer.Length);        
        // Cuts off whatever follows the text just written: on a new instance over a file holding
        // "hello world", Writer("hi") leaves "hi". A second Writer call continues after the first.
        m_fileStream.SetLength(m_fileStream.Position);
        return true;
    }
    
    public string Read(){
        if (m_fileStream == null) {
			return string.Empty;
		}
        // Reads from the current position, so call it on a fresh instance, before any Writer, to
        // get the whole file.
        int length = (int)m_fileStream.Length;      
		byte[] buffer= new byte[length];
		m_fileStream.Read (buffer, 0, length);
		string content = Encoding.UTF8.GetString (buffer);
        return content;
    }
    
    public void Close(){
        if (m_fileStream == null) {
			return;
		}
        // The field keeps the closed stream, so calling Writer or Read after this throws
        // ObjectDisposedException.
        m_fileStream.Close();            
    }
    
}
