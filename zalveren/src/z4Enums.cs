/*
 * Declares enumerations for command-line options, start managers, server choices, HTTP verbs and
 * user agents, async-starter flags, HTML element kinds and error codes. Many members carry
 * renteNex.GEI or z4errorMsgs attributes whose arguments tie them to other enums in this file,
 * such as eCL.Svr naming e_CL_SVR and eCL.StartMgr naming e_CL_STARTMGR. Only
 * e_Z4AsyncStarterTypes is a bit-flag set; every other enum is a plain list of single values.
 */
using System;

namespace zalveren
{
    /// <summary>
    /// Option values run from 0 to 24 with no gaps. The first GEI argument is either an e_CL_TYPE,
    /// whose second argument then matches the kind (a bool for IsExist, a string for Text, a Type
    /// for Combo), or one or two bools.
    /// </summary>
    public enum eCL
    {
        [renteNex.GEI(false)]
        showcl                  = 0,
        [renteNex.GEI(false, true, "devuser1", "관리자 모드", "관리자 모드로 실행 합니다.")]
        Admin                   = 1,
        [renteNex.GEI(e_CL_TYPE.Text, "setup.xml", "devuser1", "실행 파일 setup", "해당 setup.xml을 로딩합니다.")]
        setup                   = 2,
        [renteNex.GEI(e_CL_TYPE.IsExist, true, "devuser1", "시스템 MDB사용", "체크하지 않으면 System의 MDB를 사용합니다.")]
        mdbdev                  = 3,
        [renteNex.GEI(e_CL_TYPE.IsExist, false, "devuser1", "비동기 진행 Top설정", "스플래시, 비동기 진행폼의 Top를 끕니다.")]
        sstop                   = 4,
        /// <summary>
        /// Combo options pass the enum type listed for them, here e_CL_SVR.
        /// </summary>
        [renteNex.GEI(e_CL_TYPE.Combo, typeof(e_CL_SVR), "devuser1", "서버방식", "로컬, 내부, 외부 중 선택을 한다.")]
        Svr                     = 5,
        [renteNex.GEI(e_CL_TYPE.Combo, typeof(e_CL_STARTMGR), "devuser1", "시작 매니져", "주문/질문/고객/상품/작업")]
        StartMgr                = 6,
        [renteNex.GEI(e_CL_TYPE.Text, "0", "devuser1", "시작 위치 변경 (x값만)", "프로그램 시작 위치를 +X값으로 한다.")]
        StartPosX               = 7,
        [renteNex.GEI(false, false, "devuser2", "dev테스트용", "기본테스트시 사용된다.")]
        jwtest                  = 8,
        [renteNex.GEI(e_CL_TYPE.IsExist, false, "devuser1", "갤러리 업로드 하지 않음", "갤러리를 업로드 하지 않습니다.")]
        DNUG                    = 9,
        [renteNex.GEI(e_CL_TYPE.IsExist, false, "devuser1", "인터넷 공유 테스트 폼", "인터넷 공유 테스트 폼")]
        IT                      = 10,
        [renteNex.GEI(false, false, "devuser2", "주문관리자 그리드체크박스추가및컨텍스트메뉴수정", "주문관리자 그리드체크박스추가및컨텍스트메뉴수정")]
        gridchk                 = 11,
        [renteNex.GEI(false, false, "devuser1", "새로운 이상상태", "새로운 이상상태")]
        abs                     = 12,
        [renteNex.GEI(e_CL_TYPE.IsExist, false, "devuser1", "가상 주문 시스템", "가상 주문 시스템 bod.mdb업데이트 필요")]
        vos                     = 13,
        [renteNex.GEI(false, false, "devuser2", "그리드레이아웃파일 리셋", "그리드레이아웃파일 리셋구문 수정")]
        resetGrid               = 14,
        [renteNex.GEI(false, false, "devuser2", "엑셀오토메이션", "엑셀오토메이션")]
        excelauto               = 15,
        [renteNex.GEI(false, false, "devuser3", "엑셀출력개선", "엑셀출력개선")]
        ExcelImprove            = 16,
        [renteNex.GEI(false, false, "devuser3", "검색기능개선", "검색기능개선")]
        SerchImprove            = 17,
        [renteNex.GEI(false, false, "devuser2", "반품/교환/취소관리기능수정", "반품/교환/취소관리기능수정")]
        EXSB                    = 18,
        [renteNex.GEI(false, false, "devuser2", "일반우편선택기능추가", "일반우편선택기능추가")]
        postal                  = 19,
        [renteNex.GEI(false, false, "devuser3", "옥션API새인증방식", "옥션API새인증방식")]
        AuctionNewAuthAPI       = 20,
        [renteNex.GEI(false, false, "devuser2", "정산관리추가", "정산관리추가")]
        ST = 21,
        [renteNex.GEI(false, false, "devuser2", "묶음그룹 해제하고 엑셀출력 및 송장관리에서 해제된 묶음그룹주문의 송장번호적용정책변경", "묶음그룹 해제하고 엑셀출력 및 송장관리에서 해제된 묶음그룹주문의 송장번호적용정책변경")]
        removeGroup             = 22,
        [renteNex.GEI(false, false, "devuser3", "네이버 미니샵 쇼핑몰 유도 프로세스", "네이버 미니샵 쇼핑몰 유도 프로세스")]
        NMS                     = 23,
        [renteNex.GEI(false, false, "devuser3", "옥션 IPBlock관련", "옥션 IPBlock관련")]
        AuctionIPBlock          = 24,
    }
    /// <summary>
    /// Each member's attribute names the renteNex.e_ss member with the same name after the MGRS_
    /// prefix; eCL.StartMgr refers to this enum.
    /// </summary>
    public enum e_CL_STARTMGR
    {
        [renteNex.GEI(renteNex.e_ss.MGRS_OrderMgr)]
        OrderMgr = 0,
        [renteNex.GEI(renteNex.e_ss.MGRS_QNAMgr)]
        QNAMgr = 1,
        [renteNex.GEI(renteNex.e_ss.MGRS_CSMgr)]
        CSMgr = 2,
        [renteNex.GEI(renteNex.e_ss.MGRS_TaskMgr)]
        TaskMgr = 3,
        [renteNex.GEI(renteNex.e_ss.MGRS_SellingItemsMgr)]
        SellingItemsMgr = 4,
        [renteNex.GEI(renteNex.e_ss.MGRS_DashBoard)]
        DashBoard = 5,
        [renteNex.GEI(renteNex.e_ss.MGRS_SettleMentMgr)]
        SettleMentMgr = 6,
    }
    /// <summary>
    /// Only the first value is explicit; the rest count up by one, so local is 1 and z166 is 7.
    /// </summary>
    public enum e_CL_SVR
    {
        zenlelor = 0,
        local,
        devcomsp,
        zoo4R,
        zoo4R64,
        zu4,
        ip,
        z166,
    }
    public enum e_CL_Frm
    {
        ribbon,
        tester
    }
    public enum e_CL_TYPE
    {
        IsExist,
        Text,
        Combo
    }
    /// <summary>
    /// EZ4S_ZZ_END takes the value 9, equal to the number of members declared before it.
    /// </summary>
    public enum e_Z4STYLIST2
    {
        EZ4S_TITLE = 0,
        EZ4S_OEM_CODE,
        EZ4S_LOGINMGR,
        EZ4S_SECUREMGR,
        EZ4S_RESOURCE_NAME,
        EZ4S_SITEMSGMGR,
        EZ4S_USERMGR,
        EZ4S_INSTALLURL,
        EZ4S_EXE,
        EZ4S_ZZ_END
    }
    /// <summary>
    /// Each member's attribute wraps one user-agent string in an object array.
    /// </summary>
    public enum e_HttpUserAgent
    {
        [renteNex.GEI(new object[] { "" })]
        NOTSET = 0,
        [renteNex.GEI(new object[] { "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727; InfoPath.1; InfoPath.2)" })]
        EX6 = 1,
        [renteNex.GEI(new object[] { "Opera/9.51 (Windows NT 5.1; U; en)" })]
        OPERA = 2,
        [renteNex.GEI(new object[] { "Mozilla/4.0 (compatible; MSIE 6.0; MS Web Services Client Protocol 2.0.50727.4927)" })]
        WSEX6 = 3,
    }
    public enum e_Z4HTTPVERB
    {
        GET,
        POST,
        MULTIPART
    }
    /// <summary>
    /// GET, POST and MULTIPART keep the same values 0, 1 and 2 as in e_Z4HTTPVERB, so a cast by
    /// value between the two enums maps them to each other; JSON is 3 and XML is 4 with no
    /// counterpart.
    /// </summary>
    public enum e_Z4HTTP4VERB
    {
        GET,
        POST,
        MULTIPART,
        JSON,
        XML
    }
    /// <summary>
    /// Values are distinct powers of two so options combine with |; for example ProgressBar1 |
    /// ManualClose is 4 + 32 = 36, and Nothing, being 0, adds no bits to any combination.
    /// </summary>
    [Flags]
    public enum e_Z4AsyncStarterTypes
    {
        Nothing = 0,
        AutoProcessing1 = 1,
        ManualProcessing1 = 2,
        ProgressBar1 = 4,
        ProgressBar2 = 8,
        Message_ = 16,
        ManualClose = 32
    }
    public enum e_Z4HtmlElementType
    {
        NONE,
        COMMENT,
        SCRIPT,
        COMMON,
        TEXT,
        END,
        TEXTAREA
    }
    public enum e_Z4ERROR_MSG
    {
        FileNotFount
    }
    public enum e_Z4ERROR_SOL
    {
        ReinstallApplication
    }
    /// <summary>
    /// Only FileNotFound carries a z4errorMsgs attribute, linking it to its e_Z4ERROR_MSG member.
    /// </summary>
    public enum e_Z4ERROR
    {
        GenericException,
        [z4errorMsgs(e_Z4ERROR_MSG.FileNotFount)]
        FileNotFound,
        XmlParseError
    }
}
