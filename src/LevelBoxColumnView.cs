using System;
using UnityEngine;

namespace PG
{
    /// <summary>
    /// A level box on the box bar: won on LevelId; EndTime is when its unlock timer ends, null
    /// until the timer is started.
    /// </summary>
    public class BoxData
    {
        public int LevelId;

        public DateTime? EndTime;

        /// <summary>
        /// What the level's box is: its type, unlock minutes and award.
        /// </summary>
        public BoxContentManager.LevelContent Content
        {
            get { return Singleton<BoxContentManager>.Instance.GetLevelInfo(LevelId); }
        }

        public bool IsReady
        {
            get { return EndTime <= DateTime.Now; }
        }

        /// <summary>
        /// Opening it now costs a gem for each 10 minutes it still has to wait, begun or not; none
        /// once ready.
        /// </summary>
        public int OpenGems
        {
            get
            {
                double minutes = EndTime == null ? Content.UnlockMinutes : (EndTime.Value - DateTime.Now).TotalMinutes;
                return (int)Math.Ceiling(Math.Max(0, minutes) / 10);
            }
        }
    }

    /// <summary>
    /// One column of the box bar, the slot CurIndex: its box's type and its wait (the unlock minutes,
    /// the time left, or "Open"); a click on the box shows its check tip.
    /// </summary>
    public class LevelBoxColumnView : MonoBehaviour
    {
        public BOX_INDEX_TYPE CurIndex;

        public UISprite BoxSprite;

        public UILabel TimeLabel;

        public BoxData Data { get; private set; }

        private BoxPanelLogic boxPanel;

        /// <summary>
        /// Shows the box saved in this slot, or none.
        /// </summary>
        public void Init(BoxPanelLogic _boxPanel)
        {
            boxPanel = _boxPanel;
            Data = Singleton<BoxInfoManager>.Instance.BoxRunningInfo.GetBox(CurIndex);
            if (Data == null)
            {
                DeleteBox();
                return;
            }
            BoxSprite.spriteName = Data.Content.BoxType.ToString();
            BoxSprite.gameObject.SetActive(true);
            Update();
        }

        /// <summary>
        /// Takes the box off the column's view.
        /// </summary>
        public void DeleteBox()
        {
            Data = null;
            BoxSprite.gameObject.SetActive(false);
            TimeLabel.SetText(string.Empty);
        }

        void Update()
        {
            if (Data != null)
            {
                TimeLabel.SetText(Data.EndTime == null ? Data.Content.UnlockMinutes + " min" : Data.IsReady ? "Open" : (Data.EndTime.Value - DateTime.Now).ToString(@"hh\:mm\:ss"));
            }
        }

        public void Invoke_ClickBox()
        {
            if (Data != null)
            {
                boxPanel.ShowOpenBoxPop(this);
            }
        }
    }
}
