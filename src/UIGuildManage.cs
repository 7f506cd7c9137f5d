/*
 * Builds and runs the guild management window. OnCreateUI first checks the player's guild
 * membership. A player with no guild only triggers a request op. A member gets the base info
 * panel, the list view, and the close, auto-join, build and rule controls. Page changes go through
 * SelectPage, which shows or hides the auto-join controls and re-renders rows through
 * RefreshListViewItem only when the page actually changes; RefreshSelectPage re-renders the page
 * already shown. World guild pages are fetched in steps: the scroll callbacks request the next
 * page, and RefreshListViewItem appends only the rows beyond those already in the scroll group.
 * m_rootNode is the shared guard: every public entry point returns while it is null, and
 * BeforeDestoryUI resets it.
 */
using UnityEngine;
using IFUI;

public class UIGuildManage : UISingleton<UIGuildManage>
{
    /// <summary>
    /// Null means the window is not built. OnCreateUI skips a rebuild while it is set, and public
    /// methods do nothing while it is null.
    /// </summary>
    private GameObject m_rootNode = null;
    /// <summary>
    /// The page currently shown. It is MANAGE_PAGE_NULL before the first selection and after
    /// teardown, so the next SelectPage always differs and renders rows.
    /// </summary>
    private GUILD_MAMAGE_PAGE m_managePage = GUILD_MAMAGE_PAGE.MANAGE_PAGE_NULL;

    protected FUISprite m_spBg = null;
    protected UIGuildBaseInfo m_baseInfo = null;
    protected GuildListView m_ListView = null;
    protected FUIButton m_bntClose = null;
    protected FUICheckBox m_cbAutoJoin = null;
    protected FUILabel m_lbAutoJoin = null;
    protected FUIButton m_btnBuild = null;
    protected FUISprite m_spGuildTitle = null;

    // rank1 rank2 r3 r4 r5
    protected int[] m_picRankGrade = new int[ 5 ];
    /// <summary>
    /// Sprite ids for world guild rank places 1 to 3, indexed by place minus one. The constructor
    /// fills them.
    /// </summary>
    protected int[] m_picRankLevel = new int[ 3 ];

    /// <summary>
    /// Fills the grade ids 14301 to 14305 and the rank place ids 10076 to 10078. The grade array is
    /// later handed to UIGuildBaseInfo, which keeps the same array reference.
    /// </summary>
    public UIGuildManage()
    {
        for( int i = 0; i < 5; i++ )
        {
            m_picRankGrade[ i ] = 14301 + i;
        }

        for( int i = 0; i < 3; i++ )
        {
            m_picRankLevel[ i ] = 10076 + i;
        }
    }

    override protected void OnCreateUI()
    {
        // Prevents building the window a second time while it is already open.
        if( m_rootNode != null )
            return;

        // Member data is looked up by the actor id. If it is null, nothing is built and m_rootNode
        // stays null, so every later call is a no-op.
        EGuildMemData memData = LSingleton<MGuild>.Instance.GetMemData( LSingleton<MRole>.Instance.eActor.id );
        if( memData == null )
            return;

        // A guild_id of zero or less means the role is in no guild. Only the request op is sent,
        // and no widgets are created.
        if( LSingleton<MGuild>.Instance.GetRoleData().guild_id <= 0 )
            LSingleton<CGuild>.Instance.SendGuildOp( OP_GUILD_TYPE.OP_GUILD_TYPE_REQUEST, 0, "" );
        else
        {
            // Hides the main UI while this window is open; BeforeDestoryUI turns it back on.
            MainSingleton<UIMain>.Instance.RealActive = false;
            // ui elements init
            m_rootNode = FUITool.AddEmptyObject( Center, "Guild_Manage" );

            m_baseInfo = new UIGuildBaseInfo( m_rootNode, m_picRankGrade );

			Vector3 scal = FUITool.GetScreenScal();
			// A half-transparent sprite sized from the screen scale, placed behind the later
			// widgets.
			FUISprite sp = FUI.SpriteWithId( m_rootNode, 5010, UIWidget.Pivot.TopLeft, new FVector4( scal.x, scal.y, 0, 0 ) );
		    sp.Alpha = 0.5f;
            // list view init
            m_ListView = new GuildListView( m_rootNode, SelectPage );
            m_ListView.CreateUI();

            // The page type given to the list view depends on the member's jobs value: 1 or less
            // gives MANAGE_PAGE_MEMBER, anything higher gives MANAGE_PAGE_REQUEST. SetJobPage can
            // change it later.
            if (memData.jobs <= 1)
            {
                m_ListView.SetPageType(GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER);
            }
            else
            {
                m_ListView.SetPageType( GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST );
            }
            // The drag and spring-end callbacks drive the paging of the world guild list; see
            // OnDragDirection and OnSpringEnd.
            FUIScrollGroup sc = m_ListView.GetScrollGroup();
            sc.OnDragDirection = OnDragDirection;
            sc.OnSpringEnd = OnSpringEnd;

            m_spBg = FUI.SpriteWithId( m_rootNode, 5015, UIWidget.Pivot.TopLeft, new FVector4( 1179, 720, 0, 0 ) );
            // guild base inf init
            m_baseInfo.CreateUI( LSingleton<MGuild>.Instance.GetGuildData(), LSingleton<MGuild>.Instance.GetRoleData() );

            // close
            m_bntClose = new FUIButton( m_rootNode, 3222, "", -1 );
            m_bntClose.Pivot = UIWidget.Pivot.Top;
            m_bntClose.transform.localPosition = new Vector3( 556.0f, 318, m_bntClose.transform.localPosition.z );
            m_bntClose.AddEvent( FEventType.OnClick, OnClose );

            // auto join
            m_lbAutoJoin = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Auto" ), 10101613, UIWidget.Pivot.Top, new FVector2( 267, -304 ) );
            m_cbAutoJoin = new FUICheckBox( m_rootNode, 3141, 3138, "", -1, 5 );
            m_cbAutoJoin.Pivot = UIWidget.Pivot.Top;
            m_cbAutoJoin.transform.localPosition = new Vector3( 220.0f, -320, m_cbAutoJoin.transform.localPosition.z );        
            // OnAutoJoin sends the auto-join op to the server. SelectAutoJoin detaches this
            // handler while it sets the box from code.
            m_cbAutoJoin.CheckBoxCom.onStateChange = OnAutoJoin;

            // build up
            m_btnBuild = new FUIButton( m_rootNode, 3072, LSingleton<MCsv>.Instance.Str( "lianmengjianzhu" ), 12101612 );
            m_btnBuild.Pivot = UIWidget.Pivot.Top;
			m_btnBuild.transform.localPosition = new Vector3( -360.0f, -314,m_btnBuild.transform.localPosition.z );
            m_btnBuild.AddEvent( FEventType.OnClick, BuildWindow );

            FUI.Label( m_rootNode, LSingleton<MCsv>.Instance.Str( "wodeLianmeng" ), 12101612, UIWidget.Pivot.TopLeft, new FVector2( -369, 296 ) );

            // Parented to TopLeft, not to m_rootNode. It listens for press events, and OnRule
            // reacts only to the release.
            FUIButton btnRule = new FUIButton( TopLeft, 3061, "", -1 );
            btnRule.LocalPosition = new Vector3( 85,-41,0 );
            btnRule.AddEvent( FEventType.OnPress, OnRule );

            // Opens on the member page whatever page type was set above. The checkbox is then
            // synced from guild_auto_join without sending an op.
            SelectPage( GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER );
            SelectAutoJoin( LSingleton<MGuild>.Instance.GetGuildData().guild_auto_join == 0 ? false : true );
        }
    }
    /// <summary>
    /// Runs after creation. It shows the rename dialog, prefilled with the current name, only when
    /// four things hold: no OpenUi trigger for id 15 returns entries, guild data exists, the
    /// current role is the guild president, and the guild name contains a dot. Each failed check
    /// returns early.
    /// </summary>
    override protected void OnCreateDone()
    {
        var eTriggers = LSingleton<CTrigger>.Instance.Trigger( ETriggerType.OpenUi, 15, null );
        if( eTriggers.Count > 0 )
            return;

        var eGuild = LSingleton<MGuild>.Instance.GetGuildData();
        if( eGuild == null )
            return;

        if( eGuild.guild_president_id != LSingleton<MRole>.Instance.eRole.id )
            return;

        var name = eGuild.guild_name;
        if( name.Contains( "." ) == false )
            return;

        TipsSingleton<UIGuildReName>.Instance.Show( name );
    }
    /// <summary>
    /// isPress is true on press and false on release. The rule popup opens only on release.
    /// </summary>
    void OnRule( object obj, object arg, object isPress )
    {
        if( (bool)isPress == true )
            return;

        TipsSingleton<UIGuildWarRule>.Instance.CreateUI();
    }
    /// <summary>
    /// Restores the main UI and clears m_rootNode and m_managePage. The next OnCreateUI can then
    /// rebuild, and its first SelectPage renders again.
    /// </summary>
    override protected void BeforeDestoryUI()
    {
        base.BeforeDestoryUI();
        MainSingleton<UIMain>.Instance.RealActive = true;
        base.OnDestoryUI();
        m_rootNode = null;
        m_managePage = GUILD_MAMAGE_PAGE.MANAGE_PAGE_NULL;
    }

    /// <summary>
    /// Removes all rows from the scroll group, but only if the window and list view exist.
    /// </summary>
    public void ClearShowGuild()
    {
        if( m_rootNode == null || m_ListView == null)
            return;

        m_ListView.ClearScrollGroup();
    }

    /// <summary>
    /// Builds rows for the given page inside the list view's scroll group. Each row is 701 by 70
    /// and placed 70 units below the previous one. The row's index parity sets the alternating flag
    /// passed to CreateUI.
    /// </summary>
    protected void RefreshListViewItem( GUILD_MAMAGE_PAGE nType )
    {
        if( m_rootNode == null )
            return;

        FUIScrollGroup sc = m_ListView.GetScrollGroup();

        // The list view is told the page before any rows are built.
        m_ListView.SelectPage( nType );

        // Only the member and request pages clear the group here. The world page relies on existing
        // rows to append new ones.
        if(nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER ||
            nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST )
        {
            m_ListView.ClearScrollGroup();
        }

        if( nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER )
        {
            EGuild tGuild = LSingleton<MGuild>.Instance.GetGuildData();
            if( tGuild == null )
            {
                return;
            }

            GameObject objScrol = null;
            int nCount = 0;
            EGuildRole role = LSingleton<MGuild>.Instance.GetRoleData();
            // Members are sorted with EGuild.BubbleSort before the rows are laid out. Each row's
            // item and data strings are the role_id, and SelectViewItem receives them.
            EGuild.BubbleSort( tGuild.list_mem );
            foreach( var member in tGuild.list_mem )
            {
                bool tag = false;
                // tag highlights the viewer's own row in every column.
                if( member.role_id == role.role_id )
                {
                    tag = true;
                }
                objScrol = FUITool.AddEmptyObject( sc.GameObj, member.role_id.ToString() );
                // The row's y offset is -index * 70, so the third member (nCount 2) sits at -140.
                objScrol.transform.localPosition = new Vector3( 0.0f, -nCount * 70, objScrol.transform.localPosition.z );
                GuildListViewItem row = new GuildListViewItem( member.role_id.ToString(), member.role_id.ToString() );
                row.CreateUI( objScrol, 5, new Vector2( 701, 70.0f ), SelectViewItem, nCount % 2 == 0 ? false : true, true );

                row.SetRow( 0, 167, member.role_name, true, tag );
                row.SetRow( 1, 98, LSingleton<MGuild>.Instance.ConvertJobsString( member.jobs ), true, tag );
                row.SetRow( 2, 103, member.level.ToString(), true, tag );
                row.SetRow( 3, 165, member.fortune.ToString(), true, tag );
                // An off_line_time of 0 shows the online label. Otherwise the Unix time is
                // converted and shown as a yyyy/MM/dd date.
                if( member.off_line_time == 0 )
                {
                    row.SetRow( 4, 164, LSingleton<MCsv>.Instance.Str( "Guild_Manage_OnLine" ), true, tag );
                }
                else
                {
                    System.DateTime fireTime = LUtil.UnixTime2DateTime( member.off_line_time );

                    row.SetRow( 4, 164, string.Format( "{0:yyyy/MM/dd}", fireTime ), true, tag );
                }

                sc.AddObject( objScrol );

                nCount++;
            }
        }
        else if( nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST )
        {
            EGuild tGuild = LSingleton<MGuild>.Instance.GetGuildData();
            if( tGuild == null )
            {
                return;
            }

            GameObject objScrol = null;
            int nCount = 0;
            // Requests are ordered by EGuild.ResBubbleSort. Each row has six columns: four text
            // cells (battle power in place of fortune), an agree button and a reject button.
            EGuild.ResBubbleSort( tGuild.list_req_mem );
            foreach( var member in tGuild.list_req_mem )
            {

                objScrol = FUITool.AddEmptyObject( sc.GameObj, member.role_id.ToString() );
                objScrol.transform.localPosition = new Vector3( 0.0f, -nCount * 70, objScrol.transform.localPosition.z );
                GuildListViewItem row = new GuildListViewItem( member.role_id.ToString(), member.role_id.ToString() );
                row.CreateUI( objScrol, 6, new Vector2( 701, 70.0f ), SelectViewItem, nCount % 2 == 0 ? false : true, true );

                row.SetRow( 0, 167, member.role_name, true, false );
                row.SetRow( 1, 98, LSingleton<MGuild>.Instance.ConvertJobsString( member.jobs ), true, false );
                row.SetRow( 2, 103, member.level.ToString(), true, false );
                row.SetRow( 3, 165, member.battle_power.ToString(), true, false );

                // The agree button sits under a child anchor moved to z -20; the reject button is
                // parented to the row itself.
                GameObject achor = FUITool.AddEmptyObject( objScrol, "achor" );
                achor.transform.localPosition = new Vector3( achor.transform.localPosition.x, achor.transform.localPosition.y, -20 );
                FUIButton btnAgree = new FUIButton( achor, 7033, "", -1 );
                // The applicant's role_id travels as the event arg, and AgreeJoin unboxes it as
                // uint. NotAgreeJoin gets it the same way.
                btnAgree.AddEvent( FEventType.OnClick, AgreeJoin, member.role_id );
                row.SetWidget(4, 83, btnAgree, new Vector3( 567,-33,btnAgree.transform.localPosition.z ),false );

                FUIButton btnNOtAgree = new FUIButton( objScrol, 3170, "", -1 );
                btnNOtAgree.AddEvent( FEventType.OnClick, NotAgreeJoin, member.role_id );
                row.SetWidget( 5, 82, btnNOtAgree, new Vector3( 639, -33, btnNOtAgree.transform.localPosition.z ), false );

                sc.AddObject( objScrol );

                nCount++;
            }
        }
        else if( nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_WORLD_GUILD )
        {
            // The world list is append-only. Entries already present (curCount up to sc.Count) are
            // skipped, but nCount still counts them, so new rows follow below. For example, with
            // 10 rows shown and 20 guilds in tGuildList, the first 10 are skipped and the 11th row
            // is placed at y -700.
            GameObject objScrol = null;
            int nCount = 0;
            int curCount = 0;
            foreach( var item in LSingleton<MGuild>.Instance.tGuildList )
            {
                curCount++;
                if( curCount <= sc.Count )
                {
                    nCount++;
                    continue;
                }

                bool tag = false;
                if( item.guild_id == LSingleton<MGuild>.Instance.GetGuildData().guild_id )
                {
                    tag = true;
                }

                objScrol = FUITool.AddEmptyObject( sc.GameObj, item.guild_id.ToString() );
                objScrol.transform.localPosition = new Vector3( 0.0f, -nCount * 70, objScrol.transform.localPosition.z );
                GuildListViewItem row = new GuildListViewItem( item.guild_id.ToString(), item.guild_id.ToString() );
                row.CreateUI( objScrol, 5, new Vector2( 701, 70.0f ), SelectViewItem, nCount % 2 == 0 ? false : true, true );

                // Places 1 to 3 show a sprite from m_picRankLevel rotated 30 degrees. Any other
                // place, including 0, is shown as text.
                if( item.guild_rank_place <= 3 && item.guild_rank_place > 0)
                {
                    FUISprite sp = FUI.SpriteWithId(objScrol, m_picRankLevel[item.guild_rank_place - 1], UIWidget.Pivot.TopLeft, null);
                    sp.transform.Rotate( new Vector3( 0, 0, 1 ), 30 );
                    row.SetWidget( 0, 94, sp, new Vector3( 47, -37, sp.transform.localPosition.z ), true );
                }
                else
                {
                    row.SetRow( 0, 94, item.guild_rank_place.ToString(), true, tag );
                }
                row.SetRow( 1, 165, item.guild_name, true, tag );

                // Grades 1 to 5 map to m_picRankGrade[grade - 1], scaled to 40 by 40. Other grades
                // leave the cell empty.
                if( item.guild_rank_grade > 0 && item.guild_rank_grade - 1 < m_picRankGrade.Length )
                {
                    FUISprite sp = FUI.SpriteWithId( objScrol, m_picRankGrade[item.guild_rank_grade - 1], UIWidget.Pivot.TopLeft, null );
                    sp.transform.localScale = new Vector3( 40, 40, 1 );
                    row.SetWidget( 2, 101, sp, new Vector3( 311, -38, sp.transform.localPosition.z ), true );
                }
                else
                {
                    row.SetRow( 2, 101, "", true, false );
                }


                row.SetRow( 3, 167, item.guild_rank_point.ToString(), true, tag );
                row.SetRow( 4, 174, item.mem_cur.ToString(), true, tag );

                sc.AddObject( objScrol );

                nCount++;
            }


            // With more than 10 guilds loaded, the scroll group jumps to its bottom.
            if( LSingleton<MGuild>.Instance.tGuildList.Count > 10 )
            {
                sc.MoveToButtom();
            }
            
        }
    }

    public void SelectPage( GUILD_MAMAGE_PAGE nType )
    {
        if( m_rootNode == null )
            return;

        // Selecting the current page again only logs here. The auto-join widgets below are still
        // updated, but no rows are rebuilt.
        if( m_managePage == nType )
        {
            LUtil.Log( "same type" );
        }

        if( nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST )
        {
            EGuild tGuild = LSingleton<MGuild>.Instance.GetGuildData();

            // The auto-join controls are shown only on the request page, and the box takes its
            // state from guild_auto_join.
            m_lbAutoJoin.Active = true;
            m_cbAutoJoin.Active = true;
            m_cbAutoJoin.CheckBoxCom.isChecked = tGuild.guild_auto_join > 0 ? true : false;
        }
        else if( nType == GUILD_MAMAGE_PAGE.MANAGE_PAGE_WORLD_GUILD )
        {
            // Requests world guild page 0 each time this page is selected, even if it is already
            // shown. Hidden auto-join controls apply to the world page and any other page.
            LSingleton<CGuild>.Instance.SendGuildOp( OP_GUILD_TYPE.OP_GUILD_TYPE_PAGE, 0, "" );
            m_lbAutoJoin.Active = false;
            m_cbAutoJoin.Active = false;
        }
        else
        {
            m_lbAutoJoin.Active = false;
            m_cbAutoJoin.Active = false;
        }

        // Rows are rebuilt only on a page change. RefreshSelectPage handles refreshing the same
        // page.
        if( nType != m_managePage)
            RefreshListViewItem( nType );

        m_managePage = nType;
        
    }

    /// <summary>
    ///  刷新显示页面
    /// </summary>
    public void RefreshSelectPage(GUILD_MAMAGE_PAGE nType)
    {
        if (m_rootNode == null)
        {
            return;
        }

        // Data for a page that is not shown is ignored. It is rendered when that page is next
        // selected.
        if (nType == m_managePage)
        {
            RefreshListViewItem(nType);
        }
    }

    /// <summary>
    /// item and data are the row ids given at build time: role_id on the member and request pages,
    /// guild_id on the world page. A world row opens the guild info tip. A member row opens the
    /// member popup with the viewer's jobs value. A request row is only highlighted.
    /// </summary>
    public void SelectViewItem( string item, string data )
    {
        if( m_rootNode == null )
            return;
		
        m_ListView.OnSelectItem( item );

        if( m_managePage == GUILD_MAMAGE_PAGE.MANAGE_PAGE_WORLD_GUILD )
        {
            TipsSingleton<UIGuildInfo>.Instance.Show( item );
        }
        else if(m_managePage == GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER )
        {
            EGuildMemData tMem = LSingleton<MGuild>.Instance.GetMemData( LSingleton<MRole>.Instance.eRole.id );
            if( tMem == null )
                return;

            // data holds the member's role_id as text, so it parses as uint. The popup is created
            // at the origin and moved below.
            TipsSingleton<UIMemberPopTips>.Instance.CreateUI( new Vector2( 0.0f, 0.0f ), uint.Parse( data ), tMem.jobs );

            Vector3 popupPos = m_ListView.ConvetPosInView( Input.mousePosition, TipsSingleton<UIMemberPopTips>.Instance.GetSize() );
            Vector3 scal = FUITool.GetScreenScal();
            // Keeps the member popup on screen. Its bottom is popupPos.y minus height * nNum. If that
            // falls below the screen bottom (-scal.y / 2), the popup is moved up so its bottom
            // sits 10 units above the edge. For example, with scal.y 720, height 40 and nNum 3:
            // -360 + 120 + 10 = -230.
            if( popupPos.y - TipsSingleton<UIMemberPopTips>.Instance.GetSize().y * TipsSingleton<UIMemberPopTips>.Instance.nNum < -scal.y / 2 )
            {
                popupPos.y = -scal.y / 2 + TipsSingleton<UIMemberPopTips>.Instance.GetSize().y * TipsSingleton<UIMemberPopTips>.Instance.nNum + 10.0f;
            }

            TipsSingleton<UIMemberPopTips>.Instance.m_rootNode.transform.localPosition = popupPos;
        }
    }

    /// <summary>
    /// Sets the box from code without firing OnAutoJoin, which would send an auto-join op back to
    /// the server. The handler is detached, the state set, and the handler reattached.
    /// </summary>
    public void SelectAutoJoin(bool bAuto )
    {
        if( m_rootNode == null )
            return;

        m_cbAutoJoin.CheckBoxCom.onStateChange = null;
        m_cbAutoJoin.CheckBoxCom.isChecked = bAuto;
        m_cbAutoJoin.CheckBoxCom.onStateChange = OnAutoJoin;
    }

    /// <summary>
    /// Updates the base info panel from current guild data; it does nothing before the panel
    /// exists.
    /// </summary>
    public void RefreshBaseInfo()
    {
        if (m_rootNode == null)
        {
            return;
        }

        if (m_baseInfo == null)
        {
            return;
        }
        m_baseInfo.RefreshBaseInfo();
    }

    /// <summary>
    /// Changes the list view's page type only while the window is built.
    /// </summary>
    public void SetJobPage(GUILD_MAMAGE_PAGE nType)
    {   if( m_rootNode != null )
            m_ListView.SetPageType( nType );
    }

    void AgreeJoin( object obj, object arg, object isPress )
    {
        LUtil.Log( "同意加入--------------------------------------" );
        // arg is the role_id boxed as uint when the button was wired. It is unboxed as uint, then
        // cast to int for SendMemOp.
        uint nRoleId = (uint)arg;
        LSingleton<CGuild>.Instance.SendMemOp( OP_GUILD_MEM_TYPE.OP_GUILD_MEM_TYPE_AGREE_JOIN, (int)nRoleId, 0 );
    }

    void NotAgreeJoin( object obj, object arg, object isPress )
    {   uint nRoleId = (uint)arg;
        LSingleton<CGuild>.Instance.SendMemOp( OP_GUILD_MEM_TYPE.OP_GUILD_MEM_TYPE_NOT_AGREE_JOIN, (int)nRoleId, 0 );
    }

    /// <summary>
    /// Sends the checkbox's current state instead of bState.
    /// </summary>
    void OnAutoJoin( bool bState )
    {
        // Sends 1 when checked and 0 when unchecked.
        LSingleton<CGuild>.Instance.SendGuildOp( OP_GUILD_TYPE.OP_GUILD_TYPE_AUTO_JOIN, m_cbAutoJoin.CheckBoxCom.isChecked ? 1 : 0, "" );
    }

    /// <summary>
    /// Calls TransferScene(5), then plays the shrink animation on the clicked button.
    /// </summary>
    void BuildWindow( object obj, object arg, object isPress )
    {
        LSingleton<CScene>.Instance.TransferScene( 5 );
        FUITool.UIAnimation( (obj as FUIBase).transform, (uint)AnimationClip.UITypeSmall, null, null );
    }

    /// <summary>
    /// ChangeNotice runs first, so an edited notice can still be sent before the panel is
    /// destroyed.
    /// </summary>
    void OnClose( object obj, object arg, object isPress )
    {
        m_baseInfo.ChangeNotice();
        mIsPlayerClose = true;
        DestoryUI();
    }

    /// <summary>
    /// The y component of the last drag direction. OnSpringEnd reads it to tell the drag direction.
    /// </summary>
    protected float  dirction = 0;
    void OnDragDirection(Vector3 direction,float power)
    {
        dirction = direction.y;
    }

    /// <summary>
    /// Requests the next world guild page once the scroll spring settles. It needs three things:
    /// curPage is below maxPage - 1, the last drag had positive y, and the world page is shown.
    /// </summary>
    void OnSpringEnd()
    {
        if(LSingleton<MGuild>.Instance.curPage < (LSingleton<MGuild>.Instance.maxPage - 1) && dirction > 0 && m_managePage == GUILD_MAMAGE_PAGE.MANAGE_PAGE_WORLD_GUILD)
        {
            // curPage is incremented before sending. With curPage 0 and maxPage 3, two spring ends
            // request pages 1 and 2, and then no more requests are sent.
            LSingleton<CGuild>.Instance.SendGuildOp(OP_GUILD_TYPE.OP_GUILD_TYPE_PAGE, ++LSingleton<MGuild>.Instance.curPage, "");

        }
        LUtil.Log(dirction.ToString());
    }

    /// <summary>
    /// The left-hand summary panel: guild name, stat rows, the rank grade button, the editable
    /// notice and the present button. CreateUI must run before RefreshBaseInfo, which writes to the
    /// labels it creates.
    /// </summary>
    protected class UIGuildBaseInfo
    {
        protected GameObject m_rootNode = null;
        protected GameObject m_parentNode = null;

        protected FUISprite m_spGuildInfoBg = null;
        protected FUISprite m_spBanner = null;
        protected FUILabel m_lbBaseTitle = null;
        protected FUILabel m_lbCastleLv = null;
        protected FUILabel m_lbCastleLvText = null;
        protected FUILabel m_lbMem = null;
        protected FUILabel m_lbMemText = null;
        protected FUILabel m_lbDev = null;
        protected FUILabel m_lbDevText = null;
        protected FUILabel m_lbMoney = null;
        protected FUILabel m_lbMoneyText = null;
        protected FUILabel m_lbFortune = null;
        protected FUILabel m_lbFortuneText = null;
        protected FUIButton m_btnPresent = null;
        protected FUILabel m_lbNotice = null;
        protected FUIInput m_ipNoticeText = null;
        protected FUIButton m_btnRankGrade = null;
        /// <summary>
        /// The new array is replaced in the constructor by the outer window's grade id array.
        /// </summary>
        protected int[] m_picRankGrade = new int[ 5 ];
        protected FUILabel m_lbRankPointTip = null;
        protected FUILabel m_lbRankPoint = null;
        public UIGuildBaseInfo( GameObject parent, int[] picRankGrade )
        {
            m_parentNode = parent;
            m_picRankGrade = picRankGrade;
        }

        /// <summary>
        /// Lays out the stat rows nWidth (38) units apart. Captions sit at y -57 - 38k, and values
        /// 5.1 units lower. The money row (k 3) puts its caption at -171 and its value at -176.1.
        /// </summary>
        public void CreateUI( EGuild tGuild, EGuildRole tGuildRole )
        {
            if( m_parentNode == null )
                return;

            m_rootNode = FUITool.AddEmptyObject( m_parentNode, "Guild_Base_Info" );
            m_rootNode.transform.localPosition = new Vector3( -532.0f, 272.0f, m_rootNode.transform.localPosition.z );

            
            m_spGuildInfoBg = FUI.SpriteWithId( m_rootNode, 5004, UIWidget.Pivot.Top, new FVector4( 336, 551, 0, 3 ) );
            m_spBanner = FUI.SpriteWithId( m_rootNode, 5006, UIWidget.Pivot.Top, new FVector4( 380, 24, -35, 22 ) );

            m_lbBaseTitle = new FUILabel( m_rootNode, tGuild.guild_name, 11111710, new FVector2( 150, -22 ), UIWidget.Pivot.TopRight );

            int nWidth = 38;
            //castle
            m_lbCastleLv = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Castle_Level" ), 10131510, new FVector2( 188, -57 ), UIWidget.Pivot.Left );
            m_lbCastleLvText = new FUILabel( m_rootNode, tGuild.guild_castle_lv.ToString(), 10111810, new FVector2( 190, -57 - 5.1f ), UIWidget.Pivot.Top );

            //mem
            m_lbMem = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Mem_Count" ), 10131510, new FVector2( 188, -57 - nWidth ), UIWidget.Pivot.Left );
            m_lbMemText = new FUILabel( m_rootNode, tGuild.guild_mem_cur.ToString() + "/" + tGuild.guild_mem_max.ToString(), 10111810, new FVector2( 190, -57 - 5.1f - nWidth ), UIWidget.Pivot.Top );

            //develop
            m_lbDev = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Dev_Value" ), 10131510, new FVector2( 60, -144 ), UIWidget.Pivot.Top );
            m_lbDevText = new FUILabel( m_rootNode, tGuild.guild_develop.ToString(), 10111810, new FVector2( 142, -148 ), UIWidget.Pivot.Top );

            // The development labels are created hidden. RefreshBaseInfo still updates their text.
            m_lbDev.Active = false;
            m_lbDevText.Active = false;
            //point
            m_lbRankPointTip = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Point" ), 10131510, new FVector2( 188, -57 - nWidth * 2 ), UIWidget.Pivot.Left );
            m_lbRankPoint = new FUILabel( m_rootNode, tGuild.guild_rank_point.ToString(), 10111810, new FVector2( 190, -57 - 5.1f - nWidth * 2 ), UIWidget.Pivot.Top );

            //money
            m_lbMoney = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Money" ), 10131510, new FVector2( 188, -57 - nWidth * 3 ), UIWidget.Pivot.Left );
            m_lbMoneyText = new FUILabel( m_rootNode, tGuild.guild_money.ToString(), 10111810, new FVector2( 190, -57 - 5.1f - nWidth * 3 ), UIWidget.Pivot.Top );

            //fortune
            m_lbFortune = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Role_Fortune" ), 10131510, new FVector2( 188, -57 - nWidth * 4 ), UIWidget.Pivot.Left );
            m_lbFortuneText = new FUILabel( m_rootNode, tGuildRole.fortune_value.ToString(), 10111810, new FVector2( 190, -57 - 5.1f - nWidth * 4 ), UIWidget.Pivot.Top );

            //notice
            m_lbNotice = new FUILabel( m_rootNode, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Notice" ), 11111710, new FVector2( 121, -335 ), UIWidget.Pivot.Top );
            // The notice box has a transparent background and holds at most 55 characters, wrapped
            // within width 255 and 5 lines. Submitting calls OnNotice; clicking calls
            // OnClickInput.
            m_ipNoticeText = new FUIInput( m_rootNode, 7054, 10131610, "" );
            m_ipNoticeText.Sprite.Alpha = 0.0f;
            m_ipNoticeText.InputComponent.onSubmit = OnNotice;
            m_ipNoticeText.AddEvent( FEventType.OnClick, OnClickInput );

            // The click area is widened to 321 by 162, centred at (125, -68) relative to the
            // input.
            BoxCollider box = m_ipNoticeText.GetComponent<BoxCollider>();
            box.center = new Vector3( 125, -68, box.center.z );
            box.size = new Vector3( 321, 162, box.size.z );
            m_ipNoticeText.Label.Pivot = UIWidget.Pivot.Top;
            m_ipNoticeText.InputComponent.maxChars = 55;
            m_ipNoticeText.text = tGuild.guild_public_notice;
            m_ipNoticeText.LocalPosition = new Vector3( 47, -382, m_ipNoticeText.LocalPosition.z );
            m_ipNoticeText.Label.MaxWidth = 255;
            m_ipNoticeText.Label.MaxLineCount = 5;

			LUtil.Log("-------------联盟评级----------------------" + tGuild.guild_rank_grade.ToString());
            // A grade button exists only for grades 1 to 5. Otherwise m_btnRankGrade stays null,
            // and RefreshBaseInfo skips the icon update.
            if (tGuild.guild_rank_grade - 1 < 5 && tGuild.guild_rank_grade != 0)
			{
				LUtil.Log("-------------联盟评级----------------------" + tGuild.guild_rank_grade.ToString());
				m_btnRankGrade = new FUIButton( m_rootNode, m_picRankGrade[ tGuild.guild_rank_grade - 1 ], "", -1 );
				m_btnRankGrade.transform.localPosition = new Vector3( 280,-50,m_btnRankGrade.transform.localPosition.z );
				m_btnRankGrade.AddEvent( FEventType.OnClick, GuildRandGrade );
			}

            m_btnPresent = new FUIButton( m_rootNode, 3073, LSingleton<MCsv>.Instance.Str( "Guild_Manage_Present" ), 11101511 );
            m_btnPresent.transform.localPosition = new Vector3( 166, -290, m_btnPresent.transform.localPosition.z );
            // Wired to press events: GuildPresent plays the shrink animation on press and opens
            // the present window on release.
            m_btnPresent.AddEvent( FEventType.OnPress, GuildPresent );
        }

        public void OnNotice( string str )
        {
            LUtil.Log("-------------修改联盟公告-------------------------");
            // Sends the submitted text as the new notice.
            LSingleton<CGuild>.Instance.SendGuildOp( OP_GUILD_TYPE.OP_GUILD_TYPE_NOTICE, 0, str );
        }

		public void ChangeNotice()
		{
			// Sends the input's text as the notice on close. This needs non-empty text and member
			// data for the role whose jobs value is below 2.
			if(m_ipNoticeText != null && m_ipNoticeText.text != "")
			{
				EGuildMemData tMem = LSingleton<MGuild>.Instance.GetMemData( LSingleton<MGuild>.Instance.GetRoleData().role_id );
				if(tMem != null && tMem.jobs < 2)
				{
					LSingleton<CGuild>.Instance.SendGuildOp( OP_GUILD_TYPE.OP_GUILD_TYPE_NOTICE, 0, m_ipNoticeText.text);
				}
			}
		}

        /// <summary>
        /// Opens the rank rule popup when the grade button is clicked.
        /// </summary>
        protected void GuildRandGrade( object obj, object arg, object isPress )
        {
            TipsSingleton<UIGuildRankRule>.Instance.CreateUI();
        }

        protected void GuildPresent(object obj, object arg, object isPress)
        {
            bool bPress = (bool)isPress;
            if( bPress == true )
            {
                FUITool.UIAnimation( ( obj as FUIBase ).transform, (uint)AnimationClip.UITypeSmall, null, null );
                return;
            }

            UISingleton<UIGuildPresent>.Instance.CreateUI();
        }

        /// <summary>
        /// Rewrites the labels and the notice from current MGuild data. The grade icon changes only
        /// if the button was created in CreateUI.
        /// </summary>
        public void RefreshBaseInfo()
        {
            EGuild tGuild = LSingleton<MGuild>.Instance.GetGuildData();
            EGuildRole tGuildRole = LSingleton<MGuild>.Instance.GetRoleData();

            m_lbCastleLvText.text = tGuild.guild_castle_lv.ToString();
            m_lbMemText.text = tGuild.guild_mem_cur.ToString() + "/" + tGuild.guild_mem_max.ToString();
            m_lbDevText.text = tGuild.guild_develop.ToString();
            m_lbMoneyText.text = tGuild.guild_money.ToString();
            m_lbFortuneText.text = tGuildRole.fortune_value.ToString();
            m_ipNoticeText.text = tGuild.guild_public_notice;
            if( m_btnRankGrade != null && tGuild.guild_rank_grade - 1 < 5 && tGuild.guild_rank_grade > 0 )
            {
                m_btnRankGrade.BackSprite.IconId = m_picRankGrade[ tGuild.guild_rank_grade - 1 ];
            }

        }

		/// <summary>
		/// Each click on the notice input sends a notice op with an empty string.
		/// </summary>
		void OnClickInput(object obj, object arg, object isPress)
		{
			LSingleton<CGuild>.Instance.SendGuildOp( OP_GUILD_TYPE.OP_GUILD_TYPE_NOTICE, 0, "" );
		}
    }
}
