/*
 * Lazily created, lock-guarded singleton holding the player's account fields, which are loaded
 * from and saved to LocalInfoLogic. The constructor reads the saved values while isInit is true,
 * so loading them writes nothing back. After that, every setter saves its field, and setting UID
 * also informs CollectManager. The two registration methods copy the server's JSON into the
 * fields. IsRegisted and IsDeviceRegisted check whether the name or the UID is non-empty.
 */
using System;
using LitJson;
using UnityEngine;

public class UserAccount
{
    private static readonly object lockHelper = new object();
    private static UserAccount instace = null;
    private string uid;
    private string uname;
    private string uIconID;
    private string idcode;
    /// <summary>
    /// Starts true so the constructor's assignments skip saving, then is set to false when the
    /// constructor ends.
    /// </summary>
    private bool isInit = true;

    private UserAccount()
    {
        UID = LocalInfoLogic.m_pIns.GetString("UID", string.Empty);
        UName = LocalInfoLogic.m_pIns.GetString("UName", string.Empty);
        UIconID = LocalInfoLogic.m_pIns.GetString("UIconID", string.Empty);
        IDCode = LocalInfoLogic.m_pIns.GetString("IDCode", string.Empty);
        isInit = false;


    }

    public static UserAccount Instance
    {
        get
        {
            if (instace == null)
            {
                // The second null check inside the lock stops two threads that both saw null from
                // each creating an instance.
                lock (lockHelper)
                {
                    if (instace == null)
                        instace = new UserAccount();
                }
            }
            return instace;
        }
        private set { }
    }

    public string UID
    {
        get { return uid; }
        private set
        {
            uid = value;
            if (!isInit)
            {
                LocalInfoLogic.m_pIns.SetString("UID", uid);//当改变时，存储记录uid
                // Only a UID change made after loading reaches CollectManager; the value loaded at
                // startup does not.
                Singleton<CollectManager>.Instance.UserIdInit(uid);
            }
        }
    }

    public string UName
    {
        get { return uname; }
        private set
        {
            uname = value;
            if (!isInit)
            {
                LocalInfoLogic.m_pIns.SetString("UName", uname);//当改变时，存储记录uname
            }
        }
    }

    public string UIconID
    {
        get { return uIconID; }
        private set
        {
            uIconID = value;
            if (!isInit)
            {
                LocalInfoLogic.m_pIns.SetString("UIconID", uIconID);//当改变时，存储记录uIconID
            }
        }
    }

    public string IDCode
    {
        get { return idcode; }
        private set
        {
            idcode = value;
            if (!isInit)
            {
                LocalInfoLogic.m_pIns.SetString("IDCode", idcode);//当改变时，存储记录idcode
            }
        }
    }

    public void RegistSuccess(JsonData _json)
    {
        isInit = false;
        UID = _json["u_id"].ToString();
        UName = _json["u_name"].ToString();
        UIconID = _json["u_icon"].ToString();
        IDCode = _json["key"].ToString();
    }

    /// <summary>
    /// Sets no icon id, so UIconID keeps its earlier value. A non-empty "name" in the reply also
    /// makes IsRegisted true.
    /// </summary>
    public void RegistDeviceSuccess(JsonData _json)
    {
        isInit = false;
        UID = _json["u_id"].ToString();
        IDCode = _json["key"].ToString();
        UName = _json["name"].ToString();
    }

    public bool IsRegisted
    {
        get
        {
            // A missing saved name loads as an empty string, so this returns false until a
            // registration sets a name.
            return !UName.Equals(string.Empty);
        }
    }

    public bool IsDeviceRegisted
    {
        get
        {
            return !UID.Equals(string.Empty);
        }
    }
}
