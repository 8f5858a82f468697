/*
 * Fills the Apple channel's product catalogue. Each PayItem gets a number, a store product id, a
 * display name, a price and an empty int array, and the list replaces itemList.
 */
using UnityEngine;
using System.Collections.Generic;

public class PayApple : PayBase
{
	public PayApple()
	{
	}
	
	public override void InitData()
	{
		channelName = "Apple";
		PayApple apple = this;
		List<PayItem> _list = new List<PayItem>();
		// These first two entries share one product id, so a lookup by id such as PurchaseSuccess
		// always resolves to the first one.
		_list.Add(new PayItem(0,"com.SolreMex.BigHead.Test","测试购买",0.1,new int[]{}));
		_list.Add(new PayItem(1,"com.SolreMex.BigHead.Test","免费礼包",0,new int[]{}));
		_list.Add(new PayItem(2,"SolreMex.BigHead.Package.Love","爱心大礼包",1,new int[]{}));
		// The first numbers are not contiguous (0, 1, 2, 4, 9 and up to 233), so they are not
		// positions in the list.
		_list.Add(new PayItem(4,"SolreMex.BigHead.Package.TuHao","土豪大礼包",25,new int[]{}));
		
		_list.Add(new PayItem(9,"SolreMex.BigHead.LittleBangBang20","20棒棒糖",3,new int[]{}));
		_list.Add(new PayItem(10,"SolreMex.BigHead.BangBang100","100棒棒糖",12,new int[]{}));
		_list.Add(new PayItem(11,"SolreMex.BigHead.VeryMoreBangBang","150棒棒糖",18,new int[]{}));
		_list.Add(new PayItem(12,"SolreMex.BigHead.PackageTieMian17","铁面英雄礼包",12,new int[]{}));
		

		_list.Add(new PayItem(13,"SolreMex.BigHead.Package.Revive","复活",1,new int[]{}));
		_list.Add(new PayItem(14,"SolreMex.BigHead.Super.Revive","超强复活",3,new int[]{}));
		_list.Add(new PayItem(15,"SolreMex.BigHead.OneToFull","一键满级",12,new int[]{}));
		_list.Add(new PayItem(202,"SolreMex.BigHead.SuperCharactor17","超级角色大礼包",25,new int[]{}));
		_list.Add(new PayItem(17,"SolreMex.BigHead.BangBang250","250棒棒糖",30,new int[]{}));
		
		_list.Add(new PayItem(230,"SolreMex.BigHead.NewSpring","新春特惠",1,new int[]{}));
		_list.Add(new PayItem(231,"SolreMex.BigHead.VIPGold1","黄金VIP",6,new int[]{}));
		_list.Add(new PayItem(232,"SolreMex.BigHead.VIPPlatinum1","白金VIP",6,new int[]{}));
		_list.Add(new PayItem(233,"SolreMex.BigHead.VIPDiamond1","钻石VIP",6,new int[]{}));
		
		apple.itemList = _list;
		Debug.Log("PayApple Init Data END!");
	}
}
