/*
 * Holds the two labels of one lottery summary entry.
 */
using UnityEngine;

public class RewardInfo : MonoBehaviour
{
	public UILabel CountDescTxt;

	public UILabel NameTxt;
}
