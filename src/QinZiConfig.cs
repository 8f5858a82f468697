/*
 * Static text tables for the parent-child mode. They give the goal sentence, result label and icon
 * sprite name for each QinZiGameTarget, the reminder and who-runs texts keyed by whether the child
 * is the one concerned, and the rule text. The goal and rule strings use NGUI colour tags, where
 * [rrggbb] starts a colour and [-] ends it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QinZiConfig
{
	/// <summary>
	/// GoalStr is the full coloured goal sentence; FinishStr is the short name of what is counted.
	/// </summary>
	public struct  GoalDesc
	{
		public GoalDesc(string _goal,string _finish)
		{
			GoalStr = _goal;
			FinishStr = _finish;
		}

		public string GoalStr;
		public string FinishStr;
	}

	public static IDictionary<QinZiGameTarget, GoalDesc> GoalDescMap = new Dictionary<QinZiGameTarget, GoalDesc>() 
    { 
        {
            QinZiGameTarget.HIGHERSCORE, 
			new GoalDesc("[26aa7f]在一局乐跑中获得更多的[-][e43600]分数[-][26aa7f]！[-]", "分数")
        },
		{
			QinZiGameTarget.MORECOINS, 
			new GoalDesc("[26aa7f]在一局乐跑中获得更多的[-][e43600]金币[-][26aa7f]！[-]", "金币数量")
		},
		{
			QinZiGameTarget.MOREFRUIT, 
			new GoalDesc("[26aa7f]在一局乐跑中吃到更多的[-][e43600]水果[-][26aa7f]！[-]", "水果个数")
		},
		{
			QinZiGameTarget.MOREMONSTER, 
			new GoalDesc("[26aa7f]在一局乐跑中击飞更多的[-][e43600]怪物[-][26aa7f]！[-]", "击飞怪物个数")
		}, 
        {
            QinZiGameTarget.MORENUMBER, 
			new GoalDesc("[26aa7f]在一局乐跑中拾取更多的[-][e43600]数字[-][26aa7f]！[-]", "数字个数")
        }
	};

	/// <summary>
	/// Holds one icon name for each of the five targets in GoalDescMap.
	/// </summary>
	public static IDictionary<QinZiGameTarget, string> GoalIconMap = new Dictionary<QinZiGameTarget, string>()
	{
		{
			QinZiGameTarget.HIGHERSCORE, 
			"ICON_Fraction"
		},
		{
			QinZiGameTarget.MORECOINS, 
			"Icon_Gold"
		},
		{
			QinZiGameTarget.MOREFRUIT, 
			"Icon_Fruit"
		},
		{
			QinZiGameTarget.MOREMONSTER, 
			"Icon_Hen"
		}, 
		{
			QinZiGameTarget.MORENUMBER, 
			"Icon_NO."
		}
	};

	/// <summary>
	/// True selects the text for a child win, false the text for a parent win.
	/// </summary>
	public static IDictionary<bool, string> IsChildWinAbideMap = new Dictionary<bool, string>(){
		{
			true,
			"爸爸妈妈也要按照约定完成孩子抽中的奖励内容！"
		},
		{
			false,
			"小盆友们一定要完成爸爸妈妈抽中的奖励内容哦！"
		}
	};

	public struct  GoalDescUp
	{
		public GoalDescUp(string _desc1,string _desc2)
		{
			Desc1 = _desc1;
			Desc2 = _desc2;
		}
		
		public string Desc1;
		public string Desc2;
	}
	
	/// <summary>
	/// True selects the texts for a round where the child runs, false those for a round run by a
	/// parent.
	/// </summary>
	public static IDictionary<bool, GoalDescUp> WitchPlayDesMap = new Dictionary<bool, GoalDescUp>()
	{
		{
			true,
			new GoalDescUp(
                "宝贝进行乐跑！", 
                "爸爸妈妈帮宝贝选择一个角色")
		},
		{
			false,
			new GoalDescUp( 
                "爸爸或妈妈进行乐跑！", 
                "宝贝帮爸爸妈妈选择一个角色")
		}
	};

	/// <summary>
	/// Lines are separated with \r\n, and the runs of spaces inside sentences are part of the text
	/// as displayed.
	/// </summary>
	public static string RuleDesc = "" +
			"[137656]1.在这里，爸爸妈妈和宝贝能一起     快乐地进行乐跑。\r\n" +
			"2.根据提示，爸爸妈妈和宝贝各进    行一局乐跑。\r\n" +
			"3.根据成绩决定胜负（若成绩相同    时，用时更短的获胜），获胜的    人能转一次[-][eb5d00]奖励转盘[-][137656]。\r\n" +
			"4.希望爸爸妈妈和宝贝能够[-][eb5d00]遵守约    定[-][137656]，一起完成奖励的内容。要努    力赢过爸爸妈妈才行哦！[-]";

}
