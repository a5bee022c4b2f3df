/// <summary>
/// Numbers every GUI kind in three runs. Members from Core count up by one from 0, so the trailing
/// index comments (LoginGui 4, MapControl 14, AwardPanel 73) hold only while nothing is inserted or
/// removed above them. The first run ends at PackageGuideGui, 141, well below the explicit 1001
/// that restarts the count for PublicCommentPanel through ShareGui (1001 to 1012). VideoPlayerGui =
/// 2001 starts the third run, which ends at QtVideoPlayerTransparent, 2007. Adding a member at the
/// end of a run shifts no earlier value, but the first run would collide with 1001 if it grew by
/// 860 or more members.
/// </summary>
public enum GUI_TYPE{
	Core,//0
	StartupGui,
	LoadingGui,
	UIMark,
	LoginGui,//4
	BindPhoneGui,
	LoginDocGui,
	LoginEffectGui,
	ThirdLoginGui,
	ThirdShareGui,
	MainGui,
	HelpGui,
	SearchGui,
	HintCenterGui,
	MapControl,//14
	AreaLoadingGui,
	SiteState,
	PublicState,//17
	PlaceState,//18
	ExploreState,//19
    PoiSiteView,
    PoiPlaceView,
    PoiExploreView,//22
    PoiDistanceView,//23
    PoiBoxView,
    SiteInfoGui,//25
    PlaceInfoGui,
	PlaceDetailGui,//27
    PublicPlaceInfoGui,
    ImageShowGui,
    CommentsGui,
    PopCover,
    PackagePlaceEffectCtr,
    MapWeatherEffect,
    ExploreEffect,//34
    OnlyPointInfoGui,
    PPlaceBottomViewGui,
    RouteStationNotice,//37
    RouteStationNoticeInfoView,
    RouteStationsGui,
    ThemeGui,
    CollectExchangeGui,
    CollectItem,
	CollectItemDetailGui,//43
    PuzzleGui,
    SetmealRewardGui,
    CollectionRewardGui,//46
    KnapsackGui,
	JourneyFigureGui,
	FigureDetailGui,
	FigureSetMealGui,
	FigureSetMealItemPanel,
	FigureShareInfoView,
	Effect,//53
	PathKnapsackGui,
	RouteFigureShareGui,
	ArPhotoGui,
	ModelDisplayGui,
	ExploreARGui,
	ExploreGui,
	ExploreRoleItemGui,
	RoleDialogGui,
	ExploreRoleModels,//62
    Plane,//63
    MineGui,//64
    SetUserInfoGui,
    PlayLevelGui,
    VipInterestsGui,
    EmailGui,
    LotteryGui,
    LotteryRecordGui,
    AllAwardGui,
    AwardKnapsackGui,
    AwardPanel,//73
    FirstLoginDialog,
    FirstLoginSetHeader,
    FirstLoginSetName,
    FirstLoginSetting,
    ActivityShowGui,
    CouponItem,
    AppraisalsGui,
    OrderFormGui,
    PackageApplyBackGui,
    PlaceOrderGui,
    RefundDetailGui,
    RefundGoodGui,
    ShareTourGui,
    ExchangeTicketGui,
    MyTicketGui,
    MyTicketInfoGui,
    TicketInfoGui,
    BookingTicketGui,
    BookProtocalGui,
    CheckBookGui,
    BoatTicketsGui,
    ChooseWharfGui,
    AddTouristInfoGui,
    SelfGuidePackageGui,
    SelfGuideTourGui,
    SelfGuideTourDetailGui,
    SelfGuidePresentGui,
    SelfGuidePackageNextGui,
    SelfGuideImageTextGui,
    SelfGuideDetailGui,
    SelfGuideCodeGui,
    PackageStatusGui,
    ReceivePackageGui,
    SelfGuideOrderGui,
    BusinessRequireGui,
    OtherPackageGui,
    MemberPackageGui,
    InterpretRightGui,
    UseAwardGui,
    ActivityGui,
    ActivityShareGui,
    ActivityInviteGui,
    ApplyRefundGui,
    PayDescGui,
    PayGui,
    PayInGui,
    SouvenirGui,
    TravelReportGui,
    UserSettingGui,
    AboutUsGui,
    CustomerGui,
    ServerContractGui,
    PrivacyContractGui,
    LawGui,
    SelfGuidedTourGui,
    ChangeCityGui,
    NoteGui,
    WeatherGui,
    ScenicInformationGui,
    ScenicSpotAllPlaceGui,
    ScenicSpotTicket,
    TravelNotesGui,
    GuideGui,
    GuideHeaderList,
    GuideBtnList,
    FirstGuideGui,
    MainGuideGui,
    PackageGuideGui,

	PublicCommentPanel=1001,
	CustomerOnlineGui,//1002
	ActivateVipGui,
	Tips,
	GuiHeader,
	LoadMore,
    MusicPlayFrameGui,
    ResetScrollBtn,
    ScreenShotCanvas,
    SharePanel,//1010
    Disconnect,
    ShareGui,

    VideoPlayerGui = 2001,
    LandscapeGui,//2002,
    PointVideoCanvas,//2003,
    QtButton,//2004
    QtDatePicker,//2005
    QtVideoPlayer,//2006
    QtVideoPlayerTransparent,//2007
}
