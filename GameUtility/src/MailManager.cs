/*
 * Holds the client's mail in one shared list behind a lazily created singleton, with operations to
 * add, look up by id, remove and clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailManager
{
    protected List<torvaro.TableMailInfo> m_mailInfoList;
	public MailManager()
	{
		
	}
	
	static MailManager instance = null;
	public static MailManager Instance
	{
		get
		{
			if( instance == null )
			{
                instance = new MailManager();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Must run before any other method, because the list stays null until Init creates it. Calling
	/// it again discards all stored mail.
	/// </summary>
	public bool Init()
	{
        m_mailInfoList = new List<torvaro.TableMailInfo>();
		
		return true;
	}

    public void clearMail()
    {
        m_mailInfoList.Clear();
    }

    public List<torvaro.TableMailInfo> getMailInfoList()
    {
        return m_mailInfoList;
    }

    public void AddMailInfo(torvaro.TableMailInfo mail)
    {
        m_mailInfoList.Add(mail);
    }

    /// <summary>
    /// Returns the first mail whose id matches, or null when none does.
    /// </summary>
    public torvaro.TableMailInfo GetMailInfo(int mailID)
    {
        foreach (torvaro.TableMailInfo mail in m_mailInfoList)
        {
            if (mail.id == mailID)
                return mail;
        }

        return null;
    }

    public void RemoveMailInfo(torvaro.TableMailInfo mail)
    {
        m_mailInfoList.Remove(mail);
    }
}
