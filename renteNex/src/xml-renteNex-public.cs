/*
 * Declares three enumerations of identifiers and nothing else. e_sv is marked by its own comment
 * as the step that defines what appears on screen. e_ss holds string keys for tasks, user levels,
 * features, table columns, question kinds, states and view options. e_z4exResultCoreType links
 * each of its members to an e_ss key through a GEI attribute. No member has an explicit value, so
 * each takes its position from zero in declaration order, and any stored or compared number
 * depends on that order.
 */
namespace renteNex {

    //## e_sv/e_ss same folder
    //# step 1 //화면 노출 정의
    //# e_sv
    public enum e_sv {
        /// <summary>
        /// Empty is 0, so default(e_sv) and any unset field of this type read as Empty. Continue is
        /// 1 and ErrorOnLowLayer is 2.
        /// </summary>
        Empty,

        Continue,
        ErrorOnLowLayer,

        GenericEx,
        GenericExMessage,

        TimeDifferent,
        /// <summary>
        /// The attribute tags WrongSubID, and the same attribute two lines down tags WrongMainID,
        /// with the USER_ERROR_REPORT kind. They are the only two e_sv members with an attribute,
        /// and the attribute leaves their values, 6 and 7, unchanged.
        /// </summary>
        [z4stringEnum(e_Z4STR_SE_TYPE.USER_ERROR_REPORT)]
        WrongSubID,
        [z4stringEnum(e_Z4STR_SE_TYPE.USER_ERROR_REPORT)]
        WrongMainID,
        /// <summary>
        /// FailToSecure is 8 and each later member adds one, so inserting a member anywhere above
        /// renumbers every member below it.
        /// </summary>
        FailToSecure,

        WSAddTable,
        InsertSercureKey,
        CheckValidSercureKey,
        TimeOut,

        ImpossibleRapidRquest,
        NewerUOS,
        RWTimeOut,

        DBProcess,
        DBProcessVerify,

        Z4WORKTITLE,
        WaitAMoment,
        /// <summary>
        /// Two members on one line still get consecutive values: ReloadCurrentView is 20 and
        /// ChangeView is 21.
        /// </summary>
        ReloadCurrentView, ChangeView,

        /// <summary>
        /// Likewise UOS_VERIFYMSG1 and UOS_VERIFYMSG2 are 22 and 23, and the next line gives
        /// UOS_CHANGE1 and UOS_CHANGE2 the values 24 and 25.
        /// </summary>
        UOS_VERIFYMSG1, UOS_VERIFYMSG2,
        UOS_CHANGE1, UOS_CHANGE2,

        UploadingInvoice,

        LoadingSellingItems,
        GetOrderInformation,

        StopTask,

        GTDown,
        /// <summary>
        /// The last member, declared here, is 31. The trailing comma is legal C# and adds no
        /// member, so a member appended after it takes 32 and renumbers nothing.
        /// </summary>
        DataSendToEsellersFTP,
    }

    //step 2 //e_ss enum_string
    public enum e_ss {
        /// <summary>
        /// As in e_sv, Empty is 0 and is the default of any e_ss variable.
        /// e_z4exResultCoreType.NONE names this member in its attribute. test is 1.
        /// </summary>
        Empty,
        test,

        /// <summary>
        /// ENUM_NONE, ENUM_NONCOLLECT, NotInformation and ENUM_UNKOWN take 2, 3, 4 and 5 in the
        /// order written.
        /// </summary>
        ENUM_NONE,
        ENUM_NONCOLLECT,
        NotInformation,
        ENUM_UNKOWN,

        #region TASK_[xxx] 중요도 순서로 정렬

        /// <summary>
        /// Region directives only fold the source. They neither restart numbering nor scope names,
        /// so TASK_TEST continues at 6.
        /// </summary>
        TASK_TEST,

        //주문조회-신규주문건조회
        TASK_GetOrderNew,
        //주문조회-주문처리중주문건조회
        TASK_GetOrderDelivering,
        //주문조회-주문배송완료주문건조회
        TASK_GetOrderDelivered,

        //정산처리건조회
        TASK_GetOrderSettled,
        //정산완료처리(Invoice)
        TASK_UploadInvoice,

        //cs(qna)리스트조회(미답변)
        TASK_GetQNA,
        //cs(qna)답변하기
        TASK_UploadAnswers,

        //uos변경로그호출(8시간간격)
        TASK_SyncUOSLog8,

        TASK_GetCT,
        TASK_GetCC,

        //내상품관리-판매중인 재고 리스트
        TASK_GetSellingItems,
        //내상품관리-판매중인 재고 상품 상세 정보
        TASK_GetSellingItemDetail,

        //접속된 사이트의 주문 모두 조회(자동수집 작업으로 전용)
        TASK_GetOrderInfoOnSite,

        /// <summary>
        /// The region's ordering is also the numeric ordering, so moving a task inside it changes
        /// both its place and its value and shifts every member after it.
        /// </summary>
        TASK_ConfirmOrder,

        TASK_AcceptExchangeNReject,
        TASK_AcceptRequestCancel,
        #endregion //TASK_[xxx] 중요도 순서로 정렬

        /// <summary>
        /// TASK_GETAD sits outside the region that holds the other TASK_ members, though its value
        /// follows theirs.
        /// </summary>
        TASK_GETAD,

        //서비스 이용권한 단계
        USER_LEVEL_0_FREE,
        /// <summary>
        /// Together with USER_LEVEL_0_FREE above, the members up to USER_LEVEL_4_SUPER rise by one
        /// each, so comparing two of them by value follows the digit in their names.
        /// </summary>
        USER_LEVEL_1_LIGHT,
        USER_LEVEL_2_STANDARD,
        USER_LEVEL_3_PRO,
        USER_LEVEL_4_SUPER,

        /// <summary>
        /// USER_LEVEL_2W is declared after USER_LEVEL_4_SUPER, so by value it is larger than every
        /// other level member rather than falling between levels 2 and 3.
        /// </summary>
        USER_LEVEL_2W,

        /// <summary>
        /// The SF_, SIA_, SS_ and OO_ prefixes share one numbering. Only their position in the
        /// source keeps each group's values contiguous.
        /// </summary>
        SF_Nothing,
        SF_Settlement,
        SF_Stock,
        SF_SubID,
        SF_ManualExcelInput,
        SF_USEOSSEP,
        SF_TASKEXE,

        SIA_ChangeUOS, //변경UOS설정
        SIA_Search,   //검색하기
        SIA_ViewSettlement, //정산보기
        SIA_ManageSiteID, //쇼핑몰아이디관리
        SIA_ViewSIteInfo, //쇼핑몰정보보기
        SIA_ReplyAnswer,   //QNA답변
        SIA_SendSMS,   //SMS 보내기
        SIA_SetGallery,  //갤러리설정
        SIA_SetCounter,  //카운터설정

        //SITE
        SS_Local,
        SS_Server_8,
        SS_Server9_24,  //서버에서 가져오기
        SS_Server25_, //서버에서 가져오고 현재시점에서 다시 업로드까지 요구함
        SS_OnSite_,  //로컬화면에서 다시 처리

        OO_AutoConfirm, //주문건 자동 확인 처리

        DTC_UI_UID,
        DTC_UI_GROUPNAME,
        DTC_UI_TITLE,
        DTC_UI_CONTENT,
        DTC_UI_Delete,
        #region DTCO_C_/Order_DT - 조회대상 선별만 Status, Extra, 수취인, 구매자, 송장, 개인 Column, 데이타 업로드 대상인 Processed 및 수신/송신 메모, 주문변경 Changed 순서로 정렬, Where절 조건 혹은 Order By절 대상인 조회Column은 먼저
        /// <summary>
        /// The columns in this region follow the order set by its heading. Reordering them changes
        /// the listed order and every value below.
        /// </summary>
        DTCO_C_UID,
        DTCO_C_KEY,
        DTCO_C_USERID,
        DTCO_C_SITE,
        DTCO_C_BIDNO,
        DTCO_C_BIDINDEX,
        DTCO_C_SELLERID,
        DTCO_C_OEM,

        /// <summary>
        /// DTCO_C_E_STATE1 to DTCO_C_E_STATE3 are consecutive, so adding one to a state value gives
        /// the next state member.
        /// </summary>
        DTCO_C_E_STATE1,
        DTCO_C_E_STATE2,
        DTCO_C_E_STATE3,

        //* - Last State Input Date Time
        DTCO_C_D_SYS,
        DTCO_C_D_REGI,
        DTCO_C_D_PAY,
        DTCO_C_D_SEND,
        DTCO_C_D_CONFIRM,
        DTCO_C_D_RECV,

        DTCO_C_ITEMNO,
        DTCO_C_ITEMNAME,
        DTCO_C_COUNT,

        DTCO_C_PARENTKEY,
        DTCO_C_RECEIVERKEY,

        DTCO_C_RECEIVERNAME,
        DTCO_C_RECEIVERHP,
        DTCO_C_RECEIVERTEL,

        DTCO_C_ZIPCODE,
        DTCO_C_ADDRESS1,
        DTCO_C_ADDRESS2,

        DTCO_C_SELECTION,
        DTCO_C_ADDOPTIONS,

        DTCO_C_REQ1,
        DTCO_C_REQ2,

        DTCO_C_BUYERKEY,

        DTCO_C_BUYERID,
        DTCO_C_BUYERNAME,
        DTCO_C_BUYERTEL,
        DTCO_C_BUYERHP,

        DTCO_C_PRICE,
        DTCO_C_PRICESELECTION,
        DTCO_C_PRICEADDOPTIONS,
        DTCO_C_PRICEITEM,

        DTCO_C_PAYPRICE,
        DTCO_C_COMMINSION,
        DTCO_C_COMMINSIONRATE,
        DTCO_C_PRICESETTLEMENT,
        DTCO_C_D_SETTLEMENT,

        DTCO_C_GROUPCODE_SITE,
        DTCO_C_GROUPCODE_Z4,
        DTCO_C_GROUPLABEL_Z4,

        DTCO_C_E_SELLTYPE,
        DTCO_C_E_SENDPAYTYPE,
        DTCO_C_E_SENDTYPE,

        DTCO_C_E_SENDTYPEEX,
        DTCO_C_SENDCOMPAY,

        DTCO_C_INVOICENO,

        DTCO_C_SENDFEE,

        DTCO_C_USERCODE,
        DTCO_C_USERCODE_SEL,
        DTCO_C_USERCODE_ADD,

        DTCO_C_PAYNUMBER,

        DTCO_C_RECVRESULT,

        DTCO_C_GIFT,

        DTCO_C_MENO,
        DTCO_C_MEMOCOUNT,
        DTCO_C_WORKER,
        DTCO_C_IP,
        DTCO_C_COMPUTERNAME,

        DTCO_C_LOCK,

        DTCO_C_XML,

        //Order_T//LastType 가 Z4TaskDB 시스템에 의해 갱신시
        DTCO_C_TASKUID,
        DTCO_C_E_TASKRESULT,
        DTCO_C_E_ACTION,
        DTCO_C_SMID,
        DTCO_C_SECUID,
        #endregion DTCO_C_/Order_DT - 조회대상 선별만 Status, Extra, 수취인, 구매자, 송장, 개인 Column, 데이타 업로드 대상인 Processed 및 수신/송신 메모, 주문변경 Changed 순서로 정렬, Where절 조건 혹은 Order By절 대상인 조회Column은 먼저

        /// <summary>
        /// These two start with DTC followed by the digit zero, not the letter O, so a search or
        /// filter on the DTCO_C_ prefix does not include them.
        /// </summary>
        DTC0_C_D_STARTDATE,
        DTC0_C_D_ENDDATE,

        DTC_SI_use_YN,
        DTC_SI_sub_code,
        DTC_SI_site_pass,
        DTC_SI_connect_type,
        DTC_SI_input_dt,
        DTC_SI_gs_ticket,
        DTC_SI_url,
        DTC_SI_temp1,
        DTC_SI_site_pass2,
        DTC_SI_AUTOCONFIRM,
        #region SiteData

        DTC_CS_C_D_UPDATE,
        DTC_CS_C_BUYCOUNT,
        DTC_CS_C_BUYERCOUNTER,
        DTC_CS_C_BUYFAILCOUNT,
        //주문장소
        DTC_BUYER_C_D_UPDATE,
        #endregion SiteData

        DTC_TI_C_UID,
        DTC_TI_C_E_TASKTYPE,
        DTC_TI_C_E_TASKSTATE,
        DTC_TI_C_OMSKEY,
        DTC_TI_C_PROGRESS1,
        DTC_TI_C_PROGRESS2,
        DTC_TI_C_MESSAGE1,
        DTC_TI_C_MESSAGE2,
        DTC_TI_C_D_SYS,
        DTC_TI_C_EXEGUID,//The expand id for current Task

        DTC_TI_C_GUID,
        DTC_TP_C_UID,
        DTC_TP_C_KEY,
        DTC_TP_C_E_MSGTYPE,
        DTC_TP_C_VALUE1,
        DTC_TP_C_VALUE2,

        QT_ITEMQUESTION,
        QT_ITEMANSWER,
        QT_ORDERQUESTION,
        QT_ORDERANWSER,
        QT_NOTICES,
        QT_SITEMESSAGE,
        QT_SITEMESSAGEANSWER,
        QT_PS,
        QT_PSAnswer,

        QTAS_NOANSWER,
        QTAS_ANSWERED,
        QTAS_RequestReAnswer,
        QTAS_Ready,

        #region Coupon
        DTC_CP_C_COUPONUID,
        DTC_CP_C_E_TYPE,
        DTC_CP_C_TYPEVAL,
        DTC_CP_C_STRVAL1,
        DTC_CP_C_STRVAL2,
        DTC_CP_C_INTVAL1,
        DTC_CP_C_INTVAL2,
        DTC_CP_C_D_START,
        DTC_CP_C_D_END,
        DTC_CP_C_PAYID,
        #endregion Coupon

        #region QNA,ITEMQNA
        DTC_QNA_C_QID,
        DTC_QNA_C_QID2,
        DTC_QNA_C_E_ASTATE,
        DTC_QNA_C_E_QTYPE,
        DTC_QNA_C_E_STATEQ,
        DTC_QNA_C_D_QUESTION,
        DTC_QNA_ITEMPS_C_D_QUESTION,
        DTC_QNA_NOTICE_C_D_QUESTION,
        DTC_QNA_C_D_CONFIRM,
        DTC_QNA_C_D_ANSWER,

        DTC_QNA_C_TITLE,
        DTC_QNA_C_CONTENTS,
        DTC_QNA_C_PARENTQNAKEY,
        DTC_QNA_C_SCORE1,
        DTC_QNA_C_SCORE2,
        DTC_QNA_C_SCORE3,
        DTC_QNA_C_SCORE4,
        DTC_QNA_C_SCORE5,

        DTC_QNA_C_QCHANNEL,
        DTC_QNA_C_E_QKIND,
        DTC_QNA_C_SMID,
        DTC_QNA_REPLY_TITLE,
        DTC_QNA_REPLY_COMMENT,
        #endregion QNA

        DTC_QNA_COUNT,

        SS_E_COUPON_TYPE_MainUserLevel,
        SS_E_COUPON_TYPE_SubFeature,
        #region SubManage
        DTC_SUB_SUBID,
        DTC_SUB_SUBPW,
        DTC_SUB_SUBNAME,
        DTC_SUB_MEMO,
        DTC_SUB_LEVEL,
        DTC_SUB_HP,
        DTC_SUB_TEL,
        DTC_SUB_E_AUTHORITY1,
        DTC_SUB_E_AUTHORITY2,
        #endregion SubManage
        #region Memo
        DTC_MEMO_C_E_MEMOTYPE,
        DTC_MEMO_C_D_CONFIRMED,
        DTC_MEMO_C_D_PROCESSED,
        DTC_MEMO_C_PROCESSEDMEMOKEY,
        DTC_MEMO_C_PROCESSEDMEMOUID,
        DTC_MEMO_C_TITLE,
        DTC_MEMO_C_CONTENTS,
        DTC_MEMO_C_TO,
        DTC_MEMO_C_ORDERKEY,
        DTC_MEMO_C_D_REGI,
        DTC_MEMO_C_PARENTUID,
        #endregion Memo

        #region StrTable
        EMT_ORDERMEMO,
        EMT_CSMEMO,
        EMT_NOTICE,
        EMT_TOSUBID,
        EMT_ORDERCANCEL,
        EMT_ORDERCHANGED,

        E_TMT_MESSAGE,
        E_TMT_ERROR,
        E_TMT_SUCCESS,
        #endregion StrTable

        #region QNA_

        //E_EQKind
        //paying
        QNA_QKIND_FORITEM,
        QNA_QKIND_CANCEL,
        QNA_QKIND_FORORDER,
        QNA_QKIND_COLOR,
        QNA_QKIND_SIZE,
        QNA_QKIND_COUNT,
        QNA_QKIND_ETC,
        //selling
        QNA_QKIND_EMERGENCY,
        QNA_QKIND_REJECT,
        QNA_QKIND_EXCHANGE,
        //E_EQMemoKind

        QNA_QMEMOKIND_FORSELLORDER,
        QNA_QMEMOKIND_SELLREJECT,
        QNA_QMEMOKIND_SELLEXCHANGE,
        QNA_QMEMOKIND_SELLREJECT2,
        /// <summary>
        /// QNA_QKIND_SELLETC, QNA_QKIND_TRADEETC and QNA_QKIND_ECTETC carry the QKIND prefix but
        /// sit among the QMEMOKIND members. A range taken by prefix therefore differs from a range
        /// taken by value.
        /// </summary>
        QNA_QKIND_SELLETC,
        QNA_QMEMOKIND_FORTRADEORDER,
        QNA_QMEMOKIND_TRADEREJECT,
        QNA_QMEMOKIND_TRADEEXCHANGE,
        QNA_QMEMOKIND_TRADEREJECT2,
        QNA_QKIND_TRADEETC,
        QNA_QMEMOKIND_FORECTORDER,
        QNA_QMEMOKIND_ECTREJECT,
        QNA_QMEMOKIND_ECTEXCHANGE,
        QNA_QMEMOKIND_ECTREJECT2,
        QNA_QKIND_ECTETC,

        /// <summary>
        /// Five members on one line take consecutive values from QNA_ST_Worst to QNA_ST_Best, so
        /// sorting by value orders them from Worst up to Best.
        /// </summary>
        QNA_ST_Worst, QNA_ST_Bad, QNA_ST_Middle, QNA_ST_Better, QNA_ST_Best,
        #endregion QNA_

        #region StrTable
        #region StrTAble_ItemS_
        DTC_ITEMS_C_ITEMKEY,//key

        DTC_ITEMS_C_CATEGORYNO,
        DTC_ITEMS_C_CATEGORYNAME,

        DTC_ITEMS_C_ACTIVE,//판매 활성 여부 - 등록

        DTC_ITEMS_C_PRICE2,//정가
        DTC_ITEMS_C_PRICE3, //할인가

        DTC_ITEMS_C_E_PREPAY,
        DTC_ITEMS_C_SENDCOND,//배송조건 - 무료 입점판매
        DTC_ITEMS_C_E_TAX,//과세 여부

        DTC_ITEMS_C_DESC,

        DTC_ITEMS_C_COUNT,   //재고수량 - e_TYPE
        DTC_ITEMS_C_COUNTERID,

        DTC_ITEMS_C_SOURCE,//원산지
        DTC_ITEMS_C_BRAND,   //브랜드
        DTC_ITEMS_C_MANUFACTURE,
        DTC_ITEMS_C_MODEL,

        DTC_ITEMS_C_ADMSG,//광고 문구
        DTC_ITEMS_C_SELECTION,//옵션설명 //VARCHAR(1000)

        DTC_ITEMS_C_MADEDATE,
        DTC_ITEMS_C_EXPIREDATE,
        DTC_ITEMS_C_AVAILABLEPERIODDAY,

        DTC_ITEMS_C_STRORECATEGORY,//스토어카테고리
        DTC_ITEMS_C_TAG,//태그

        DTC_ITEMS_C_IMG0,//상품이미지
        DTC_ITEMS_C_IMG1,//상품이미지
        DTC_ITEMS_C_IMG2,//상품이미지
        DTC_ITEMS_C_IMG3,//상품이미지
        DTC_ITEMS_C_IMG4,//상품이미지
        DTC_ITEMS_C_IMG5,//상품이미지
        DTC_ITEMS_C_E_ADDOPTIONS,//가감가 처리 방식 설정
        DTC_ITEMS_C_E_AGECLASS,//구매연령

        DTC_ITEMS_C_LINK,//상품상세주소

        DTC_ITEMS_C_STARTDATE,
        DTC_ITEMS_C_ENDDATE,

        DTC_ITEMS_C_E_DISPITEM,
        //Total
        DTC_ITEMS_C_TotalCounter,
        DTC_ITEMS_C_SELLINGITEMCOUNT,
        DTC_ITEMS_C_ALMOSTENDITEMCOUNT,
        DTC_ITEMS_C_ORDERNEWCOUNT,
        DTC_ITEMS_C_NOTSENDORDERCOUNT,
        DTC_ITEMS_C_NOTPROCESSEDCSCOUNT,
        DTC_ITEMS_C_EXORDERCOUNT,
        DTC_ITEMS_C_QNACOUNT,
        #endregion StrTAble_ItemS_

        #region StrTable_OST_
        DTCOST_C_DATE,
        DTCOST_C_DAYOFWEEK,

        DTCOST_C_TOTALCOUNT,
        DTCOST_C_TOTALPRICE,
        DTCOST_C_TOTALPRICESETTLEMENT,
        DTCOST_C_TOTALSENDFEE,

        DTCOST_C_EXCOUNT,
        DTCOST_C_EXSETTLEMENT,

        DTCOST_C_SBCOUNT,
        DTCOST_C_SBSETTLEMENT,

        DTCOST_C_REALCOUNT,
        DTCOST_C_REALSETTLEMENT,

        DTCOST_C_RANK,
        #endregion StrTable_OST_

        /// <summary>
        /// The DTC_ITEMS_S_ members run on without gaps. The blank lines that separate sub-groups
        /// have no effect on their values.
        /// </summary>
        DTC_ITEMS_S_Cooperative,
        DTC_ITEMS_S_Normal,
        DTC_ITEMS_S_Auction,//경매
        DTC_ITEMS_S_Reservation,
        DTC_ITEMS_S_Postal,
        DTC_ITEMS_S_Door2Door,
        DTC_ITEMS_S_Direct,
        DTC_ITEMS_S_Quick,
        DTC_ITEMS_S_Buyer,

        DTC_ITEMS_S_YES,
        DTC_ITEMS_S_NO,
        DTC_ITEMS_S_MUST,

        DTC_ITEMS_S_ALL,
        DTC_ITEMS_S_Over12,
        DTC_ITEMS_S_Over19,

        DTC_ITEMS_S_TXT,//글자 입력//Textbox
        DTC_ITEMS_S_SELECTION,//상품 옵션

        DTC_ITEMS_S_AdvancePay,//'Prepayment
        DTC_ITEMS_S_AfterPay,

        DTC_ITEMS_S_Free,
        DTC_ITEMS_S_ConditionFree,

        DTC_ITEMS_S_TAX,
        DTC_ITEMS_S_TAXFree,
        DTC_ITEMS_S_SmallTax,

        GALLERY_NOMAL,
        GALLERY_USER,

        DTC_COUNTER_C_NO,
        DTC_COUNTER_C_IMAGE,
        DTC_COUNTER_C_NAME,
        DTC_COUNTER_C_SIZE,

        /// <summary>
        /// DTC_ITEMS_C_POSISTION and the DTC_ITEMS_C_ members after it lie far below the
        /// StrTAble_ItemS_ region, so their values are not contiguous with DTC_ITEMS_C_ITEMKEY
        /// through DTC_ITEMS_C_QNACOUNT.
        /// </summary>
        DTC_ITEMS_C_POSISTION,

        DTC_GALLERY_C_EXPOSURE,

        DTC_ITEMS_C_ISGROUP,
        DTC_ITEMS_C_MYIMG,
        DTC_ITEMS_C_GROUP,
        DTC_ITEMS_C_ITEMNAME,
        DTC_ITEMS_C_BID,
        DTC_ITEMS_C_ITEMNO,
        DTC_ITEMS_C_SELLERID,
        DTC_ITEMS_C_PRICE,
        DTC_ITEMS_C_SCORE,

        /// <summary>
        /// EX_RCT_Normal, EX_RCT_Async and EX_RCT_Server are arguments of the GEI attributes on
        /// e_z4exResultCoreType. Renaming or removing them breaks those attributes at compile time.
        /// </summary>
        EX_RCT_Normal,
        EX_RCT_Async,
        EX_RCT_Server,
        EX_Work1,
        EX_Work2,

        /// <summary>
        /// TASKSTATE_READY to TASKSTATE_END rise in value in the order listed, so a state listed
        /// later always compares greater.
        /// </summary>
        TASKSTATE_READY,
        TASKSTATE_START,
        TASKSTATE_RUNNING,
        TASKSTATE_END,

        /// <summary>
        /// TASKRESULT_SUCCESS is the lowest of the three result members, and TASKRESULT_PARTIALFAIL
        /// is the highest.
        /// </summary>
        TASKRESULT_SUCCESS,
        TASKRESULT_FAIL,
        TASKRESULT_PARTIALFAIL,

        MGRS_OrderMgr,
        MGRS_QNAMgr,
        MGRS_CSMgr,

        MGRS_TaskMgr,
        MGRS_SellingItemsMgr,
        MGRS_DashBoard,
        MGRS_SettleMentMgr,

        IWT_ORDERSETTLEMENT_ALL,
        IWT_ORDERSETTLEMENT_SITE,
        IWT1_ALL,
        IWT1_SITE,
        IWT1_ID,

        IWT_GEN,//Generic
        IWT_BUYCNT,

        IWT_VIEWBY_SITEID,
        IWT_VIEWBY_CONFIRM,
        IWT_VIEWBY_BUYERNAME,
        IWT_VIEWBY_RECEIVER,
        IWT_VIEWBY_ANSSTATE,
        IWT_VIEWBY_SELLTYPE,
        IWT_VIEWBY_TASKTYPE,
        IWT_VIEWBY_TASKSTATE,
        IWT_VIEWBY_ITEMPS,
        IWT_VIEWBY_NONE,
        IWT_VIEWBY_NOTICE,

        C_DELIVERYNAME,
        C_ZOONAME,
        #endregion StrTable

        OMSO_AutoConfirm,//Auto Confirmation
        OMSO_ManualConfirm,

        DTC_UI_REPLACENAME,

        ////Shop,OMS
        DTC_UI_SHOPID,
        DTC_UI_SHOPNAME,

        DTC_UI_EXCELSAMPLE,

        DTC_UI_SELECTEDORDER,
        DTC_UI_ACCEPTINVOICEORDER,

        OrderConfired,
        OrderNotConfired,
        OrderConfired_TODAY,
        OrderConfired_OVER1,
        OrderConfired_OVER2,
        OrderConfired_OVER3,
        #region COUNTER
        /// <summary>
        /// This COUNTER region also uses the DTC_ITEMS_C_ prefix, yet its values follow
        /// OrderConfired_OVER3 and are not contiguous with the other item columns.
        /// </summary>
        DTC_ITEMS_C_COUNTER,
        DTC_ITEMS_C_COUNTERTODAY,
        DTC_ITEMS_C_COUNTERTOTAL, 
        DTC_ITEMS_C_D_COUNTER,
        DTC_ITEMS_C_D_ENDCOUNTER,
        DTC_ITEMS_C_D_COUNTERStatistics,
        DTC_ITEMS_C_COUNTERStatistics,
        DTC_ITEMS_C_E_VALID,
        #endregion COUNTER

        //search
        SearchResultView,
        SearchResultClose,

        //dashboard
        DTC_DASH_C_TYPE,
        DTC_DASH_C_TIME,

        DTC_ETCDoor2Door,
        ChkMemoOnOrder,

        GroupFirst,//Group Delivery
        GroupIgnore,
        FirstOrderOfGroup,
        FirstOrderHaveSum,

        //advertise
        DTC_AD_KEYWORLD,
        DTC_AD_CATEGORY,
        DTC_AD_ETC,


        USERDEF,


        C_SELnADD,

        //Statistics

        OST_TT_C_DATE,
        /// <summary>
        /// Together with OST_TT_C_DATE above, the OST_TT_C_ group repeats the DTCOST_C_ column
        /// names and adds SITE, SELLERID, ITEMNO and ITEMNAME after DAYOFWEEK. Code that maps one
        /// group onto the other must pair members by name, because their values differ.
        /// </summary>
        OST_TT_C_DAYOFWEEK,
        OST_TT_C_SITE,
        OST_TT_C_SELLERID,
        OST_TT_C_ITEMNO,
        OST_TT_C_ITEMNAME,

        OST_TT_C_TOTALCOUNT,
        OST_TT_C_TOTALPRICE,
        OST_TT_C_TOTALPRICESETTLEMENT,
        OST_TT_C_TOTALSENDFEE,

        OST_TT_C_EXCOUNT,
        OST_TT_C_EXSETTLEMENT,

        OST_TT_C_SBCOUNT,
        OST_TT_C_SBSETTLEMENT,

        OST_TT_C_REALCOUNT,
        OST_TT_C_REALSETTLEMENT,

        /// <summary>
        /// OST_TT_C_RANK is the last e_ss member, so a new member added after it takes the next
        /// value without renumbering anything before it.
        /// </summary>
        OST_TT_C_RANK,

    }

    //step 3
    public enum e_z4exResultCoreType {
        //E_RCT
        [GEI(e_ss.Empty)]
        NONE,
        /// <summary>
        /// Normal is 1 and its attribute names EX_RCT_Normal. Casting the number 1 to e_ss yields
        /// test, not EX_RCT_Normal, so a conversion by cast would not give the attributed key.
        /// </summary>
        [GEI(e_ss.EX_RCT_Normal)]
        Normal,
        /// <summary>
        /// Async is 2 and names EX_RCT_Async. An attribute argument must be a compile-time
        /// constant, which an enum member is, so each link is fixed when the code compiles.
        /// </summary>
        [GEI(e_ss.EX_RCT_Async)]
        Async,
        //Server Waitable
        [GEI(e_ss.EX_RCT_Server)]
        Server,

    }
}
