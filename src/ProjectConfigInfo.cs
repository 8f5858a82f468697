/*
 * Reads the project settings text asset once, at construction, and exposes its values as read-only
 * properties. Each line has the form Key:Value; and only the Is360, CollectVersion and EnableSSL
 * keys are read, while IsAdChannel keeps its field value.
 */
using UnityEngine;

public class ProjectConfigInfo : IProjectConfigInfo
{
    private bool is360Channel4Unity4 = false;
    private string collectVersion = "_1.4";
    private bool enableSSL = false;
    private bool isAdChannel = true;
    public ProjectConfigInfo()
    {
        init();
    }

    private void init()
    {
        TextAsset txtAsset = Resources.Load<TextAsset>(@"ProjectConfig/ProjectConfigInfo");
        string[] infos = txtAsset.text.Split('\n');
        for(int i = 0; i < infos.Length; i++)
        {
            // Text after the last ';' is dropped, so a trailing '\r' goes too: "EnableSSL:true;\r"
            // gives "EnableSSL" and "true". A line with no ';', such as a blank last line, is
            // skipped.
            string[] items = infos[i].Substring(0, System.Math.Max(0, infos[i].LastIndexOf(';'))).Split(':');
            // A value that itself holds ':' splits into more than two parts, so that line is
            // skipped and the default stays.
            if(items.Length != 2)
                continue;
            if(items[0].Equals(@"Is360"))
            {
                // bool.Parse accepts only true or false, ignoring case, and throws on anything
                // else.
                is360Channel4Unity4 = bool.Parse(items[1]);
            }
            else if(items[0].Equals(@"CollectVersion"))
            {
                // The stored version gets a leading underscore: CollectVersion:1.5; yields "_1.5".
                collectVersion = @"_" + items[1];
            }
            else if(items[0].Equals(@"EnableSSL"))
            {
                enableSSL = bool.Parse(items[1]);
            }
        }

        // The asset is unloaded once parsed, since the fields now hold the parsed values.
        Resources.UnloadAsset(txtAsset);
    }

    public bool Is360Channel4Unity4
    {
        get
        {
            return is360Channel4Unity4;
        }
    }

    public string CollectVersion
    {
        get
        {
            return collectVersion;
        }
    }

    public bool EnableSSL
    {
        get
        {
            return enableSSL;
        }
    }

    public bool IsAdChannel
    {
        get
        {
            return isAdChannel;
        }
    }
}
