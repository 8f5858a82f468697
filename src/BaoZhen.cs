using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// Empty subclasses; all behaviour comes from BaoZhen, and each only adds a distinct type.
/// </summary>
public class BaiduPear : BaoZhen
{
    public BaiduPear()
        : base()
    {

    }
}

public class Candy : BaoZhen
{
    public Candy()
        : base()
    {

    }
}

public class HelloKitty : BaoZhen
{
    public HelloKitty()
        : base()
    {

    }
}
public class Panda : BaoZhen
{
    public Panda()
        : base()
    {

    }
}
