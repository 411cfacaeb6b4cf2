/*
 * Declares two int-backed enumerations of symbolic keys and nothing else: e_sg, a long vocabulary
 * sitting under a region labelled as site phrases, and e_sl, a shorter one under a region labelled
 * as status values. Neither enum assigns explicit values. Each member's number is therefore its
 * zero-based position in the declaration, and Empty, the first member of both, is the default
 * value. The order of members is part of what they mean. Inserting, removing or reordering a
 * member changes the number of every member after it, while the names stay the same.
 */
namespace renteNex
{
	#region 사이트 문구
	/// <summary>
	/// Values are implicit and consecutive from zero, so position is the value. Empty is 0,
	/// OS_Nothing is 1, OS_BeforeConfirmOnSite is 2, OS_AfterConfirmOnSite is 3, and so on down the
	/// list. Members written several to a line, or with leading commas further down, still each
	/// take the next number in turn.
	/// </summary>
	public enum e_sg
	{
		/// <summary>
		/// Being 0, Empty is what default(e_sg), a new array element or an unassigned field of this
		/// type holds. C# also lets any int be cast to e_sg, so a number outside the declared range
		/// gives an unnamed value that only Enum.IsDefined can tell apart.
		/// </summary>
		Empty,

		/// <summary>
		/// Enum.ToString and Enum.Parse work from these identifiers. Renaming a member changes the
		/// text those calls produce and accept, even though its number stays the same.
		/// </summary>
		OS_Nothing,

		OS_BeforeConfirmOnSite,
		OS_AfterConfirmOnSite,

		/// <summary>
		/// The digits in these names do not match their values. OS_PrepareToSend1 is 4,
		/// OS_WaitingToSend2 is 5 and OS_ReadyToSend3 is 6. They are adjacent, so ordering
		/// comparisons among the three follow the declared sequence.
		/// </summary>
		OS_PrepareToSend1,
		OS_WaitingToSend2,
		OS_ReadyToSend3,
		OS_UploadingInvoiceNo, 
		OS_FailToUploadInvoice,
		OS_VerifyUploadInvoice,

		OS_RequestCancel,
		OS_SuspicionCancel,
		OS_CancelRequestCancel,

		OS_Normal,
		OS_Missing,

		OS_RejectBuy,
		OS_Cancel,

		OS_RequestExNSendBack,
		OS_RequestExchange,
		OS_AcceptExchange,
		/// <summary>
		/// RejectExchange and RejectSendBack drop the OS_ prefix but belong to the same enum. A
		/// prefix has no effect on a member's number, which is still just its position.
		/// </summary>
		RejectExchange,
		RejectSendBack,

		/// <summary>
		/// Each Accept/Process/Success/Fail block of four is contiguous. For example,
		/// AcceptNRequestExchange plus 3 equals FailAcceptNRequestExchange, and the same holds for
		/// the RejectNRequestExchange and AcceptCancelOrder blocks. This holds only while nothing
		/// is inserted inside a block.
		/// </summary>
		AcceptNRequestExchange,
		ProcessAcceptNRequestExchange,
		SuccessAcceptNRequestExchange,
		FailAcceptNRequestExchange,

		RejectNRequestExchange,
		ProcessRejectNRequestExchange,
		SuccessRejectNRequestExchange,
		FailRejectNRequestExchange,

		ChoiceOneMoreCondition,

		AcceptCancelOrder,
		ProcessAcceptCancelOrder,
		SuccessAcceptCancelOrder,
		FailAcceptCancelOrder,

		OS_RequestSendBack,
		OS_AcceptSendBack,
		OS_ForeignSending,
		OS_UnknownOnSite,
		OS_Hold,
		OS_ETCState,
		
		OS_ExcelExported,
		OS_Changed,
		OS_TooOld,
		/// <summary>
		/// OS_TooOldPayDay_ToolTip sits exactly one above OS_TooOldPayDay, and its _SOL member two
		/// above. OS_TooOld, OS_Changed and the other base states have their _ToolTip and _SOL
		/// companions declared far below instead. So no single numeric offset links a base member
		/// to its companions across the enum.
		/// </summary>
		OS_TooOldPayDay,
		OS_TooOldPayDay_ToolTip, 
		OS_TooOldPayDay_SOL,


		OS_Deleted,
		OS_DeletedByOld,
		OS_DeletedBySending,
		OS_DeletedByComplete,
		OS_DeletedBySettlement,
		OS_DeletedByRequestEx,
		OS_DeletedByUser,
		OS_DeletedByUser_ToolTip, 
		OS_DeletedByUser_SOL,

		OS_MEMO,
		OS_MEMOUnProcessed,
		OS_AbNormalState,

		OS_FailedSaveEnv,
		OS_SaveEnv,
		OS_InitEnv,
		OS_ModifiedRestartItem,

		OS_OrderBeforePay,
		OS_OrderNew,
		OS_OrderDelivering,
		OS_OrderDelivered,
		OS_OrderSettled,
		OS_ALLOrder,

		/// <summary>
		/// These six OTP members take six consecutive values, from OS_OTP_DoRegist up to
		/// OS_OTP_Fail, even though they span two lines.
		/// </summary>
		OS_OTP_DoRegist, OS_OTP_Registered, OS_OTP_SuccessMsg, OS_OTP_FailMsg,
		OS_OTP_Success, OS_OTP_Fail,

		OS_Success,
		OS_Fail,
		OS_Modify,
		OS_Reply,
		OS_NotSelected,
		OS_NotSelectedID,
		OS_NotSelectedGetType,
		OS_NotInputValue,
		OS_Notify,

		CanWork,
		WorkAddShopID,
		WorkModShopID,
		
		SystemNotify,

		OS_ServerWork,
		OS_LocalWork,
		OS_LoadData,
		OS_CheckWork,

		OS_InputInvoiceNumWork,
		OS_ChangeOrderState,
		OS_PleaseWait,
		OS_ChangeStateToOther,
		OS_EndTask,
		OS_DuplicateOrder,
		OS_UploadInvoice,
		OS_OrderExportToExcel,
		OS_DoubleExcelNUploading,
		OS_DoubleUploading,
		OS_UploadedInvoice,
		OS_NormalExported,
		OS_CheckBeforeExportToExcel,
		OS_EndExportToExcel,
		OS_SelectedOrders,
		OS_MoveToPrepareToSend,

		IsCancelOrderGroup,
		OS_GroupCnt,
		OS_DuplicateSelect,
		OS_SetGroupToServer,

		OS_InputInvoiceNum,OS_InputInvoiceNumWorking, 
		OS_ResultInputInvoiceNum,OS_NotAcceptedInvoice,
		OS_UploadingInvoiceNo_MsgDesc,

		OS_GetOrder,
		OS_GetOrdering,
		OS_Refresh,
		OS_GetOrderInfoToolTip,

		OS_Tutorial_GetOrderNew,
		OS_Tutorial_GetOrderNotify,
		OS_Tutorial_EndGetOrderNew,
		OS_Tutorial_Click,
		OS_Tutorial_RefreshOrderNew,
		OS_Tutorial_OrderNew,
		OS_Tutorial_SetGroup, OS_Tutorial_SetGroup_ToolTip, 
		OS_Tutorial_SetGroupToServer,
		OS_Tutorial_OrderExportToExcel, 
		OS_Tutorial_OrderExportToExcel2,OS_Tutorial_OrderExportToExcel_ToolTip,
		OS_Tutorial_MovePrepareToSend1_ToolTip,
		OS_Tutorial_WaitingToSend2, 		OS_Tutorial_WaitingToSend2_ToolTip,
		OS_Tutorial_UploadInvoice, OS_Tutorial_UploadInvoice_Msg,OS_Tutorial_UploadInvoice_ToolTip,
		OS_Tutorial_InputInvoiceNo,		OS_Tutorial_InputInvoiceNo_ToolTip,
		OS_Tutorial_SelectExcelFile,
		OS_Tutorial_AcceptInvoice,		OS_Tutorial_AcceptInvoice_ToolTip,
		OS_Tutorial_MoveReadyToSend3,
		OS_Tutorial_UploadingInvoiceNo, OS_Tutorial_UploadingInvoiceNo_ToolTip,
		OS_UploadingInvoiceNo_MsgTitle,
		OS_Tutorial_RefreshOrderState,

		ModifyUserOrderInfo,
		OS_Group, OS_NotGroup, ReGrouping,
		OS_SelectedID,

		OS_USE_Y, OS_USE_N, OS_USE_R,
		OS_Z4NAME, OS_Loging,

		OS_SITEID_USE_STATE, OS_ONLY_MAINUSER,
		OS_Input_SUBID, OS_SubID_Info, OS_SubID_Authority,
		NotHaveAuthority,
		OS_SubID_List, OS_NUM,

		OS_COUNT, 
		OS_NotRegisteredID,
		OS_RegisteredID, OS_Env_WorkFail, OS_Env_WorkCnt,

		OS_FaultLoginInfo, OS_SuccessLogin, OS_SuccessGetGmarketCustNo,
		SuccessGetDnshopCompID, FailGetDnshopCompID,
		OS_FailGetGmarketCustNo, OS_NotUseID,
		OS_InsertingSiteID,OS_UpdatingSiteID,OS_DeletingSiteID,
		OS_FailRegisterSiteID,OS_FailModifySiteID,OS_SuccessModifySiteID,
		OS_SuccessRegisterSiteID, OS_NotInputNecessaryVal, 

		/// <summary>
		/// OS_Max is declared in the middle of the list, so its value is lower than every member
		/// after it, such as OS_UpdateRow, OS_GetShoppingMall_UID and all the gallery and site
		/// members.
		/// </summary>
		OS_Max,
		OS_UpdateRow,

		OS_GetShoppingMall_UID,
		OS_Invaild_IDPW, OS_Invaild_PW, OS_Invaild_ID, 
		OS_WrongShopUrl, OS_WrongShopName, OS_WrongShopUrlDOMAIN,
		OS_WrongPhoneNum,
		OS_SearchRange, OS_FailLogin, 
		OS_WrongSellZone, 

		OS_MemoGet,
		MemoWorkFail,  OS_MemoAdd,OS_MemoModify,OS_MemoDel, OS_MemoConfirm, OS_MemoComplete, OS_InputSearchName,
		OS_NotConfirmedMemo,
		OS_DuplicationID, OS_ExportToPath, 
		FailExportExcel, FailExportExcelReason, NotExistPath, NotExistBackupFolder,

		OS_Admin, OS_SameID,
		NoAnswerData,
		SuccessUploadAnswer, FailUploadAnswer,
		CantDelDefaultGroup, DefaultGroup, MaxGroupNum, RegisteredGroupNM,

		OS_Verify, OS_CancelDueToVerify,
		SummaryOrderInfo, AnswerSample0, AnswerSample1, AnswerSample2, AnswerSample3,
		CheckAnswerOrNotAnswer,

		SearchResult, SearchZero, SearchedCSinfo,
		ServiceReady, RunningGetOrder,
		RemoveForeignSending,

		OnlyOneRowSelect,
		NotInputInvoice, NotInputSendCompany, NotRegisteredSendCompany,
		FaultExcelExportPath, MarketCounting,
		EndSerch, NotFound,
		AxcessCount,
		NotSelectedGroup, NotList,

		SK_ByName,
		SK_ByTels,
		SK_ByOrderNo, 
		SK_ByItemNo,
		SK_ByItemName,
		SK_ByBuyerPrice,
		SK_ByState1,
		SK_InvoiceNo,
		SK_ByNameDetail,
		SK_ByTelsDetail,

		SRV_AllView, SRV_CurrentView,

		GALLERYSORT_EndTime,
		GALLERYSORT_PriceHigh,
		GALLERYSORT_PriceLow,
		GALLERYSORT_Score, GALLERYSORT_Bid,
		GALLERYSORT_UserSet, GALLERYSORT_SiteScore, GALLERYSORT_Group,

		/// <summary>
		/// The numbers in these names are not the member values. GALLERY_DISPLAYCNT_4 and
		/// GALLERY_DISPLAYCNT_8 differ by 1, not 4. Turning one of these members into the count its
		/// name shows needs an explicit mapping, not a cast.
		/// </summary>
		GALLERY_DISPLAYCNT_4,
		GALLERY_DISPLAYCNT_8,
		GALLERY_DISPLAYCNT_12,
		GALLERY_DISPLAYCNT_20,
		GALLERY_DISPLAYCNT_40,
		GALLERY_DISPLAYCNT_60,
		GALLERY_DISPLAYCNT_100,
		GALLERY_DISPLAYCNT_200,

		GALLERY_SERCH_NAME,GALLERY_SERCH_NO,

		GalleryTemplateLineCnt_5, GalleryTemplateLineCnt_4, GalleryTemplateLineCnt_UseGall,
		GalleryTemplateLineCnt_All, GalleryTemplateLineCnt_Portion,

		/// <summary>
		/// As with the display counts, the sizes named here are ordinals only.
		/// MyGallery_ImageSize_80 and MyGallery_ImageSize_90 are adjacent integers, and the border
		/// members are adjacent to the image-size members.
		/// </summary>
		MyGallery_BorderSize_0, MyGallery_BorderSize_1, MyGallery_BorderSize_2,
		MyGallery_ImageSize_80, MyGallery_ImageSize_90, MyGallery_ImageSize_100, 
		MyGallery_ImageSize_110, MyGallery_ImageSize_120, MyGallery_ImageSize_130,

		/// <summary>
		/// Site_ALL comes immediately before the fifteen Site_ members on the next two lines. While
		/// they stay contiguous, a range check from Site_A to Site_U covers exactly those fifteen.
		/// </summary>
		Site_ALL, 
		Site_A, Site_G, Site_I, Site_1, Site_D, Site_M, Site_S, Site_Y, Site_N, 
		Site_E, Site_R, Site_O, Site_X, Site_C, Site_U,

		SCS_Tel, SCS_Addr, SCS_Name,
		SQA_ItemNo,

		ST_GC, ST_CG, ST_G, ST_C,
		/// <summary>
		/// Reason1 through Reason7 are consecutive, so Reason1 plus k names Reason(k+1) for k from
		/// 0 to 6.
		/// </summary>
		Reason1,
		Reason2,
		Reason3,
		Reason4,
		Reason5,
		Reason6,
		Reason7,

		GALLER_WrongSelecting, SaveSetGallery,
		WrongImageUrl, NotGallerySetting, NonMakedMyGallery, GalleryImageSettingAccept,
		COUNTER_APPLY, GALLERY_IsGroupRemove, QNA_IsTempleateGroupRemove,

		ExcelExporting, ExcelOpen, SetUserExcelFormInGrid, OpenExcel,
		MarketInputInvoiceCnt, IsContinue,
		NoData,

		Register_Source,SuccessApplySource,
		ApplyGallery, SuccessApplyGallery, SuccessApplyGallery2,

		QnA_CancelReply, QnA_CompleteReply, QnA_NotReply, QnA_NotSelected, QnA_NotSelectedTemplete,
		QnA_NotExistData, NotWorkEqualSample, WORK_ChangingRibbonTab,

		ItemsSerch, ItemsNextSerch,
		NONE, NotFindColumn,AddSucess, NotSample, DefaultZ4Sample, 
		InputSampleName, InputDeleveryColumn, EmptyColumn, EmptyStr,EmptyStrEN,
		DuplicateColumnVal, InvalidFormat,
		DuplicateZooColumnVal, OS_NotInputNecessaryVal2, DeletedEmptyOrDuplicateItemNo,
		SetExportExcelFileName, SetOpenExcelFileName, SetAccessFileName, 
		NotSelectedForm, NotSetSampleForm, NotMatchedData, UpdatedZoo4ExcelColumn, EndExportExcelForm,NotLoadedExcelData,
		LocalGrouped, WrongExcelForm, IsAddContinu,InputBuyerName,InputBuyerID,NotSelectedSellerID,
		E_G_ITEM_SOURCE_U,E_G_ITEM_SOURCE_K,E_G_ITEM_SOURCE_F,

		FailCreatePopupMenu,
		V_SuspicionCancel,
		V_ForeignSending,
		V_Hold,
		V_ExcelExported,
		V_Changed,
		V_DoubleExcelNUploading,
		V_TooOld,
		V_MEMO,
		V_MEMOUnprocessed,
		SelectSiteID,

		UnsupportSite,
		NoQnAInfo,

		ContinueExportExcel,SetExport,NotRegisteredInvoice,HoldORCancelOrder,HoldORCancelOrderChecked,ContainNomalOrder,ContainNomalOrderChecked,HoldStateOrder,
		TotalBuyerCount,TotalItemCount,TotalSellPrice,TotalSellAvg,MEMOinfo,BUYINFO,QnAinfo,GroupInfo,
		AFTERBUYERMEMO,
		WrongGalleryImageUrl,NoReceiverSMSSend, 
		ApplyAnswer,CancelAnswer,ApplyAnswered,NotAnswered,OneMoreSerch,
		CustomerInfo,
		ItemPSDeleteReq, ItemPSComment,
		ContainHoldStateTitle, ContainHoldStateDesc,
		NONCOLL_ITEMTITLE,NONCOLL_ITEMNO,NONCOLL_BUYERNAME,NONCOLL_BUYERID,
		NONCOLL_STATEQ,NONCOLL_QNAANSWERTITLE,NONCOLL_QNAANSWERCONTENT,    
		NONCOLL_NOTVALUE,QuestionInfo, MarketNotice,AuctionNoticeMemoConclude,
		NotContainBeforeConfirmOnSite,FailConfirmOrderOnSite,
		ConfirmOnSite, ProcessConfirmOnSite,
		GalleryOrder, GalleryGroup, GalleryGroupSort,
		GalleryItemMove, GalleryGroupSort2,MyGallery1,MyGallery2,
		st11ItemPSDelReq,

		AddCSDataToLocMDB, FailAddCSDataToLocMDB, FailCSDataBackup, 
		SuccessCSDataBackup, WorkingBackupCSData, SuccessSixCSDataBackup, 
		SuccessAddCSDataBackup, SuccessReplaceCSDataBackup, ReplaceCSDataToLocMDB, FailReplaceCSDataToLocMDB,
		InvalidDirectoryPath,
		TaskDESC,

		SerchValueByMoreThanTwoLength, SerchValueByMoreThanFourLength, NotSerchBIDNO, NotSerchTel,PleaseCheckWorkType,
		NoRenewOrder,
		BuyerSerchTitle, BuyerSerchDesc,
		UploadAnswerTitle, UploadAnswerDesc,
		NotAnswerModify,NotAnswerCancel,
		InvalidPhoneNumber,
		NoticeMsg_SK11,NoticeMsg_AUCTION,NoticeMsg_GMARKET,Msg_GMARKET,
		NotSetMarketBanner,NotGalleryMaked,
		PleaseDetailView,NotGroupOrder,
		NotSend,
		NotConfirmOrder,NotMsgInputInvoice,
		WrongNum,

		WarningCSAdd,EndItem,CannotSetOrderState,
		NotInformation,BuyerInfo,
		NotSelectedSendCompany, NotMatchZ4SendCompany,
		OnlyLocalSerchBuyerByBuyCount,
		NotSelectForGmarketSelection,NotInputValueItemPS,NotInputValueItemPSDeleteReq,
		OS_TaskReadying,
		RecoveryReplaceFile, NotItems,
		NotSetMemoNum,
		NotSetNewGroup,

		ConfirmClose,

		SellerID_ALL,
		Thelast2weeks,Thelast1weeks,ByPayDate,ByRegiDate,BySendingDate,ByRecvDate,BySettlmentDate,
		/// <summary>
		/// Count1000, Count2000 and Count4000 hold adjacent ordinal values, not the quantities in
		/// their names.
		/// </summary>
		ByNone,ByHighPrice,ByLowPrice,ByName, Count1000,Count2000,Count4000,

		ALLItem,
		MinimizeRibbon, QuickAccessToolbarBelowRibbon, QuickAccessToolbarAboveRibbon, QatQuickCustomizeToolTip,
		
		IncorrectPW,
		NotInputGmarketPW,

		BeforeChange,AfterChange,

		NotInputInvoiceOrder,

		IsSendSMSToReceiverHP,
		From, To,StartDateError,
		FailedSendAnswer,FailedModifyAnswer, FailedCancelAnswer,FailCancelAnswer_SiteError,
		FailedPSDeleteRequest, FailedPSComment,
		SuccessSendAnswer,SuccessSaveAnswer,
		SuccessModifyAnswer,SuccessCancelAnswer,
		LockTrue,
		SendAnswerReport,
		LoginByMain,LoginBySub,

		IsUnGrouping,
		SelectGroupedOrder,
		SelectOnlyOneOrder,

		/// <summary>
		/// Person2buy through PersonCustomBuy are seven consecutive values. The numbers in the
		/// names are not their values.
		/// </summary>
		Person2buy,Person5buy,Person10buy,Person15buy,Person20buy,Person25buy,PersonCustomBuy,
		TEL,BUYERID,cNAME,

		FailToItemImgDown,

		OneUserOneAuthority,
		SiteGroupOrder,Z4GroupOrder, Group,
		NotSavedGmarketPW,

		ExistComment,
		GallaySetWarning,
		CounterSetWarning,
		NotCounterSet,
		FailedUploadLogDownFile,		WorkZoo4,
		DoUploadUserLogToServer, SuccessUploadLog, FailedUploadLog,
		GridLayoutNotLoad,
		NotSupportFontFamily,
		ItemPS_A_Comment,

		OrderMDBInitError,
		QNAMDBInitError,
		ItemMDBInitError,

		DataInitError,DataInitSuccess,ContinueDataInit,DataSendToSynelinFTP,NoDataInit,NotWorkOrder,
		StrCnt,ParsingError, GetDataFromSVR,FailGetDataFromSVR,
		LimitDays, NotOverEndDate,
		PrintDetail_OrderInfo,PrintDetail_ItemInfo,PrintPriceCnt,PrintInfoList,
		OptionStr,NoTaskTime,

		IsRegrouping,
		NeedStartHTTP,
		CatUseZoo4LevelLow,
		CantUseSubIDZoo4LevelLow,

		IsGalleryDisplaySortSet,

		OS_DeleteCancelOrder,
		NoSyncZ3GalleryData,
		Alert_ContinueToTask,
		NoSyncZ3GalleryData_Evn,

		OS_DeleteExNSendBackOrder,
		ItemPSNotAddComment_G,
		/// <summary>
		/// From here the list switches to a comma at the start of each line. This is layout only:
		/// every member still takes the next value in sequence.
		/// </summary>
		QnA_PS1, QnA_PS2
		,QnA_MsgFromMaster	
		,QnA_MsgToSeller
		,QnA_NaverToNC
		,QnA_NaverToShop
		,SiteOnOrderSerch_G
		,LockedFile
		,C_SHOWITEMIMG
		,AddPerson
		,ItemsCountOverIsNotImg
		,OverToBuyCount
		,MoveDetail
		,OS_ChangedOrderState,
		/// <summary>
		/// The line above ends with a comma and this line has none at its start, so each member is
		/// separated exactly once. A doubled comma between two members is a compile error, so check
		/// both ends when editing this stretch.
		/// </summary>
		FailLoadExcel,WrongFileFormat
		,OutOfMemory_ItemsShowImg
		,SelectedCombokeyInvoiceNum
		,MsgLoadFile, MsgCopyFileToLogFolder
		,NotSerch
		,WrongGalleryItemsShowCount
		,ItemSequence
		,OutOfMemory
		,SendSMS
		,ErrorZ4Column
		,ErrorGetOrdering
		,OverMaxLength
		,Zoo4endingTitle,Zoo4endingMsg,Zoo4endingCancel,

		/// <summary>
		/// These tooltip and solution members sit far from the states they are named after. For
		/// example, OS_TooOld_ToolTip is not OS_TooOld plus a small constant.
		/// </summary>
		OS_TooOld_ToolTip,OS_Changed_ToolTip,OS_DoubleExcelNUploading_ToolTip,OS_NormalExported_ToolTop,
		OS_RequestCancel_ToolTip,OS_SuspicionCancel_ToolTip,OS_ForeignSending_ToolTip,OS_UnknownOnSite_ToolTip,

		OS_UnknownOnSite_SOL,OS_TooOld_SOL,OS_Changed_SOL,OS_DoubleExcelNUploading_SOL,
		OS_RequestCancel_SOL,OS_SuspicionCancel_SOL,OS_ForeignSending_SOL,
		
		OS_CancelRequestCancel_ToolTip,OS_CancelRequestCancel_SOL,
		ToolTipOrderGroup,ToolTipLock,
		CustomizeContextMenuCaptionCheckedOrder,
		CustomizeContextMenuCaptionSelected,
		CustomizeContextMenuCaptionChecked,
		NotCheckedRow,
		DeleteGridSetting, HaveProblemGridSetting, FailCreateContextMenu,
		RegisteredSample, ModifiedSample, NotInstalledOfficePIANdown, NotInstalled,
		OS_DoubleExported,OS_DoubleExported_ToolTip,OS_DoubleExported_SOL,
		OS_Cancel_ToolTip,OS_Cancel_SOL,
		OS_Unknown_ToolTip,OS_Unknown_SOL,
		NotSupportWork,NotSupportWorkDetail,NotSupportWorkDetail2,
		ChangedSitePage,AuctionPluralWork, 
		CantWorkAuctionPluralNConcatenateGroupOrder,FailWork,
		UserNotices,
		Solution,
		SB_Request,SB_Hold,
		SB_NOT_OK_Receive,EX_ReSend,
		SB_ReceivingITEM,EX_Request,EX_NOT_OK_Receive,EXSBDetail,
		EXSB_InterparkDelay10minute,
		EXSB_InterparkRejectWork,C_SAYTOBUYER,C_REJECTREASON,
		C_DeliveryChargePay,
		NotInputEXInfoInAllOrders,ExceptCancelHoldStateOrders,
		NotSupportExchangeNSendback, NotSupportExchangeNSendback_Aceept,
		NeedUngroup,
		ModifiedOrderGroupCond,

		PreviewSetLoadError,

		NotExistZ3CSFile,MoveCSInfoZ3toZ4,FailMoveCSInfoZ3toZ4,

		NotWorkingCafe24Order,
		NotWorkingCafe24OrderBefore20101125,

		NeedConcatenateGroupOrderOption,

		BuyerPay,Prix_OptPay,
		/// <summary>
		/// The weekday members start at Monday and run to Sunday. System.DayOfWeek starts with
		/// Sunday as 0, so casting between the two does not give matching days.
		/// </summary>
		Monday,Tuesday,Wednesday,Thursday,Friday,Saturday,Sunday,

		OST_AddQnA,OST_Over1Year,OST_EndSearchWork,OST_GetOutSearchPeriod,
		OST_CantViewDefaultState,OST_NoDataPeriod,
		NMS,

		/// <summary>
		/// This last member has no trailing comma, so adding a member after it needs one. Appending
		/// at the end is the only kind of change that leaves every existing value in e_sg
		/// unchanged.
		/// </summary>
		AuctionIPBlockAlter
	}
	#endregion 사이트 문구

	#region 상태값
	/// <summary>
	/// Implicit numbering applies here too. Empty is 0, NewOrder 1, NewBuyer 2, NewReceiver 3,
	/// MakeBuyerReceiver 4 and GetOrderDelivering 5. This enum is a separate type from e_sg, so its
	/// Empty is distinct even though both are 0.
	/// </summary>
	public enum e_sl
	{
		Empty,
		NewOrder,
		NewBuyer,
		NewReceiver,
		MakeBuyerReceiver,

		/// <summary>
		/// Each GetOrder start member is directly followed by its End member. GetOrderDelivering is
		/// 5 and GetOrderDeliveringEnd 6, GetOrderDelivered is 7 and its End 8, and GetOrderSettled
		/// is 9 and its End 10.
		/// </summary>
		GetOrderDelivering,
		GetOrderDeliveringEnd,
		GetOrderDelivered,
		GetOrderDeliveredEnd,
		GetOrderSettled,
		GetOrderSettledEnd,
		FinishTels,

		DoTaskPage,

		/// <summary>
		/// Task_GetQNA and its five suffixed members form a contiguous run of six values. They are
		/// followed directly by the selling-items and task message members.
		/// </summary>
		Task_GetQNA, Task_GetQNA_QNA, Task_GetQNA_MEMO, Task_GetQNA_ITEMPS, Task_GetQNA_ITEMPS2, Task_GetQNA_NOTICE,
		Task_GetSellingItems, Task_FailMessage, Task_SuceessMessage, Task_PartialFailMessage,

		SyncLogMeesage1, SyncLogMeesageUOS,
		CancelRequest,CancelRequestMemoTitle,CancelRequestOrder,CancelRequestMemoEnd,
		AnalysisCancel,
		OrderInsertedNUpdated,


		Report_SI_TotalItemCount,
		Report_SI_CurrentGetItems,
		Report_SI_Done,
		Report_SI_GetItemImg,
		Report_TaskStart,
		Report_TaskEnd,
		Report_QuitSkipTask,

		Report_SI_GetItemDetail,

		/// <summary>
		/// These three uploading members are adjacent, so their declared order from TotalHowMany to
		/// ended is also their numeric order.
		/// </summary>
		Uploading_TotalHowMany, Uploading_Ready, Uploading_ended,

		SI_GetSellingItemByMethod2,SI_GetSellingItemHasTotalStep,
		SI_GetSellingItemProcessStep, SI_GetSellingItemProcessStepTotalPage,
		SI_GetSellingItemProcessStepPage, SI_GetSellingItemInsertUpdate,
		/// <summary>
		/// Report_SI_TotalADCount and Report_SI_CurrentGetAD are declared apart from
		/// Report_SI_TotalItemCount and the other Report_SI_ members above. The Report_SI_ names
		/// therefore do not form one contiguous numeric range.
		/// </summary>
		Report_SI_TotalADCount, Report_SI_CurrentGetAD
	}
	#endregion 상태값
}
