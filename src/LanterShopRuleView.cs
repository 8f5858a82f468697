/*
 * Refreshes a scrolling rule list: it resets the scroll position, flags the grid to reposition,
 * and turns the scroll view off and on again.
 */
using UnityEngine;

public class LanterShopRuleView : MonoBehaviour
{
	[SerializeField]
	protected UIScrollView scrollView;
	[SerializeField]
	protected UIGrid uiGridObj;
	private GameObject father;

	void Start()
	{
		father = uiGridObj.gameObject;

	}

	public void RefreshShow()
	{
		scrollView.ResetPosition();
		uiGridObj.repositionNow = true;
		scrollView.gameObject.SetActive(false);
		scrollView.gameObject.SetActive(true);
	}
}
