/*
 * Base for a UI window. CreateUI builds a root under the shared PanelBase at a z depth given by
 * the panel type, records it in a static list of open windows, and then runs OnCreateUI, an
 * optional open tween and OnCreateDone in that order. DestoryUI runs BeforeDestoryUI, removes the
 * root, runs OnDestoryUI and, if the window was closed by the player, reopens the window it should
 * return to. Anchor objects are created on first use and dropped along with the root.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFUI
{
    public class FUIManage
    {
        /// <summary>
        /// Each value is the root's z position, so each layer has its own depth band; Tips windows
        /// sit at z -400.
        /// </summary>
        public enum PanelType
        {
            Main = 0,
            UI = -200,
            Tips = -400,
            Error = -600,
        }

        /// <summary>
        /// Kept in opening order; Last scans from the end, so the most recently opened window of a
        /// type wins.
        /// </summary>
        private static List<FUIManage> sOpened = new List<FUIManage>();

        protected PanelType PanType = PanelType.UI;
        /// <summary>
        /// Subclasses set this before DestoryUI to trigger the jump back; it is cleared on every
        /// create and destroy.
        /// </summary>
        protected bool mIsPlayerClose;

        private GameObject mRoot;
        private Dictionary<UIAnchor.Side, GameObject> mAnchors = new Dictionary<UIAnchor.Side, GameObject>();
        private FUIManage mJumpBackUI;
        private object mJumpBackArg;

        public static FUIManage mLastUI
        {
            get { return Last(PanelType.UI); }
        }

        public static FUIManage mLastTips
        {
            get { return Last(PanelType.Tips); }
        }

        public static FUIManage mLastError
        {
            get { return Last(PanelType.Error); }
        }

        private static FUIManage Last(PanelType type)
        {
            for (int i = sOpened.Count - 1; i >= 0; i--)
            {
                if (sOpened[i].PanType == type)
                {
                    return sOpened[i];
                }
            }
            // Returns null when no open window has that type.
            return null;
        }

        /// <summary>
        /// True from CreateUI until DestoryUI, because only RemoveRoot clears mRoot.
        /// </summary>
        public bool IsActive
        {
            get { return mRoot != null; }
        }

        protected bool isActive
        {
            get { return IsActive; }
        }

        protected GameObject WindowParent
        {
            get { return mRoot; }
        }

        protected GameObject Center
        {
            get { return GetAnchor(UIAnchor.Side.Center); }
        }

        protected GameObject Top
        {
            get { return GetAnchor(UIAnchor.Side.Top); }
        }

        protected GameObject Bottom
        {
            get { return GetAnchor(UIAnchor.Side.Bottom); }
        }

        protected GameObject TopLeft
        {
            get { return GetAnchor(UIAnchor.Side.TopLeft); }
        }

        protected GameObject BottomRight
        {
            get { return GetAnchor(UIAnchor.Side.BottomRight); }
        }

        private GameObject GetAnchor(UIAnchor.Side side)
        {
            GameObject anchor;
            // Requires an open window, since the anchor is parented to mRoot. The position uses
            // the screen scale at creation time; a 1280x720 screen puts TopLeft at (-640, 360).
            if (!mAnchors.TryGetValue(side, out anchor))
            {
                anchor = FUITool.AddEmptyObject(mRoot, side.ToString());
                anchor.AddComponent<UIAnchor>().side = side;
                anchor.transform.localPosition = FUITool.GetAnchorPos(side, FUITool.GetScreenScal());
                mAnchors[side] = anchor;
            }
            return anchor;
        }

        public void CreateUI()
        {
            CreateUI(null, null);
        }

        public void CreateUI(FUIManage backUi, object backArg)
        {
            // Reopening an open window removes its old root and list entry without running the
            // destroy hooks, so it is never listed twice.
            if (mRoot != null)
            {
                RemoveRoot();
            }
            mJumpBackUI = backUi;
            mJumpBackArg = backArg;
            mIsPlayerClose = false;
            mRoot = FUITool.AddEmptyObject(FUITool.PanelBase, GetType().Name);
            mRoot.AddComponent<UIPanel>();
            // The root's z comes from the PanType cast to int, for example -600 for Error.
            mRoot.transform.localPosition = new Vector3(0f, 0f, (int)PanType);
            // Registered before OnCreateUI, so during the hooks this window is already the last of
            // its type.
            sOpened.Add(this);
            OnCreateUI();
            uint clip = OnActiveTween();
            // A clip of 0, the default from OnActiveTween, skips the open animation.
            if (clip != 0)
            {
                FUITool.UIAnimation(mRoot.transform, clip);
            }
            OnCreateDone();
        }

        public void DestoryUI()
        {
            // Destroying a closed window does nothing, so repeated calls are harmless.
            if (mRoot == null)
            {
                return;
            }
            BeforeDestoryUI();
            RemoveRoot();
            OnDestoryUI();
            // The jump-back state is copied and cleared before jumping, so a later destroy of this
            // window cannot trigger the jump again.
            FUIManage backUi = mJumpBackUI;
            object backArg = mJumpBackArg;
            bool jump = mIsPlayerClose;
            mJumpBackUI = null;
            mJumpBackArg = null;
            mIsPlayerClose = false;
            // The jump happens only for player closes with a back window set; the default DoJumpUi
            // recreates that window without a back link of its own.
            if (jump && backUi != null)
            {
                backUi.DoJumpUi(backArg);
            }
        }

        private void RemoveRoot()
        {
            sOpened.Remove(this);
            mAnchors.Clear();
            // DestroyImmediate removes the hierarchy at once, so CreateUI can rebuild the window
            // in the same frame.
            GameObject.DestroyImmediate(mRoot);
            mRoot = null;
        }

        public void Refresh()
        {
            // Refresh is ignored while the window is closed.
            if (IsActive)
            {
                OnRefresh();
            }
        }

        protected virtual void OnRefresh()
        {
        }

        protected void SetJumpBackUI(FUIManage ui)
        {
            // Only the target changes; the stored jump argument stays as it was.
            mJumpBackUI = ui;
        }

        public virtual void DoJumpUi(object arg)
        {
            CreateUI();
        }

        protected virtual uint OnActiveTween()
        {
            return 0;
        }

        protected virtual void OnCreateUI()
        {
        }

        protected virtual void OnCreateDone()
        {
        }

        protected virtual void BeforeDestoryUI()
        {
        }

        protected virtual void OnDestoryUI()
        {
        }
    }
}
