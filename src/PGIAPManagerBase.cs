/*
 * Base for payment managers, with empty virtual hooks that a subclass overrides to set up its SMS,
 * Google or Apple pay channel.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using System.Security.Cryptography;

public class PGIAPManagerBase : MonoBehaviour
{

    public virtual void InitSMSPayChannel()
    {
    }

    public virtual void InitGooglePayChannel()
    {
    }

    public virtual void InitApplePayChannel()
    {
    }
}
