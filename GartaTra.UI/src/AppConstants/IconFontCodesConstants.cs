namespace GartaTra.UI.AppConstants
{
    /// <summary>
    /// Every member is const, so the compiler copies each value into any assembly that reads it. A
    /// code point changed here reaches those callers only after they are rebuilt. Because the
    /// values are constants, they can also serve as attribute arguments and switch case labels.
    /// </summary>
    public static class IconFontCodesConstants
    {
        /// <summary>
        /// Lowest code point in the class. Declaration order matches code point order throughout:
        /// each constant is exactly one above the one declared before it.
        /// </summary>
        public const string AddCircleSolid = "\ue900";

        public const string Add = "\ue901";

        public const string Adjustment = "\ue902";

        public const string AlertOutline = "\ue903";

        public const string AlertSolid = "\ue904";

        public const string ArrowDown = "\ue905";

        public const string ArrowLeft = "\ue906";

        public const string ArrowRight = "\ue907";

        public const string ArrowUp = "\ue908";

        public const string AutoavanzaOutline = "\ue909";

        public const string AutoavanzaSolid = "\ue90a";

        public const string BillOutline = "\ue90b";

        public const string BillSolid = "\ue90c";

        public const string BlockOutline = "\ue90d";

        public const string BlockSolid = "\ue90e";

        public const string CalculatorOutline = "\ue90f";

        public const string CalculatorSolid = "\ue910";

        public const string CalendarOutline = "\ue911";

        public const string CalendarSolid = "\ue912";

        public const string CallCenter = "\ue913";

        public const string CameraOutline = "\ue914";

        public const string CameraSolid = "\ue915";

        public const string CarOutline = "\ue916";

        public const string CarSolid = "\ue917";

        public const string CardMonteOutline = "\ue918";

        public const string CardMonteSolid = "\ue919";

        public const string CardOutline = "\ue91a";

        public const string CardSolid = "\ue91b";

        public const string CashRegisterOutline = "\ue91c";

        public const string CashRegisterSolid = "\ue91d";

        public const string Cellphone = "\ue91e";

        public const string CheckCircleOutline = "\ue91f";

        public const string CheckCircleSolid = "\ue920";

        public const string Check = "\ue921";

        public const string CheckboxCheckedOutline = "\ue922";

        public const string CheckboxCheckedSolid = "\ue923";

        public const string ChevronDown = "\ue924";

        public const string ChevronLeft = "\ue925";

        public const string ChevronRight = "\ue926";

        public const string ChevronUp = "\ue927";

        public const string ChevronsLeft = "\ue928";

        public const string ChevronsRight = "\ue929";

        public const string ClockOutline = "\ue92a";

        public const string ClockSolid = "\ue92b";

        public const string CloseCircleOutline = "\ue92c";

        public const string CloseCircleSolid = "\ue92d";

        public const string ClothingOutline = "\ue92e";

        public const string ClothingSolid = "\ue92f";

        public const string ComputerOutline = "\ue930";

        public const string ComputerSolid = "\ue931";

        public const string Contract = "\ue932";

        public const string Copy = "\ue933";

        public const string CuentabAlt = "\ue934";

        public const string CuentabOutline = "\ue935";

        public const string CuentabSolid = "\ue936";

        public const string CurrencyOutline = "\ue937";

        public const string CurrencySolid = "\ue938";

        public const string DownloadOutline = "\ue939";

        public const string DownloadSolid = "\ue93a";

        public const string Dropdown = "\ue93b";

        public const string Electronics = "\ue93c";

        public const string EmptySolidtateOutline = "\ue93d";

        public const string EmptySolidtateSolid = "\ue93e";

        public const string Enlarge = "\ue93f";

        public const string ErrorOutline = "\ue940";

        public const string ErrorSolid = "\ue941";

        public const string FacebookOutline = "\ue942";

        public const string FacebookSolid = "\ue943";

        public const string Fingerprint = "\ue944";

        public const string GoUpOutline = "\ue945";

        public const string GoUpSolid = "\ue946";

        public const string HeartOutline = "\ue947";

        public const string HeartSolid = "\ue948";

        public const string HelpOutline = "\ue949";

        public const string HelpSolid = "\ue94a";

        public const string HiddenOutline = "\ue94b";

        public const string HiddenSolid = "\ue94c";

        public const string HomeOutline = "\ue94d";

        public const string HomeSolid = "\ue94e";

        public const string HomeappliancesOutline = "\ue94f";

        public const string HomeappliancesSolid = "\ue950";

        public const string InboxOutline = "\ue951";

        public const string InboxSolid = "\ue952";

        public const string InfoOutline = "\ue953";

        public const string InfoSolid = "\ue954";

        public const string Jewel = "\ue955";

        public const string Laptop = "\ue956";

        public const string LeaveOutline = "\ue957";

        public const string LeaveSolid = "\ue958";

        public const string LightOutline = "\ue959";

        public const string LightSolid = "\ue95a";

        public const string LockOutline = "\ue95b";

        public const string LockSolid = "\ue95c";

        public const string MailOutline = "\ue95d";

        public const string MailSolid = "\ue95e";

        public const string Menu = "\ue95f";

        public const string MessageOutline = "\ue960";

        public const string MessageSolid = "\ue961";

        public const string MoneyOutline = "\ue962";

        public const string MoneySolid = "\ue963";

        public const string MoreOptions = "\ue964";

        public const string MotocyrcleOutline = "\ue965";

        public const string MotocyrcleSolid = "\ue966";

        public const string NotifationsOffOutline = "\ue967";

        public const string NotifationsOffSolid = "\ue968";

        public const string NotificationOutline = "\ue969";

        public const string NotificationSolid = "\ue96a";

        public const string PhoneOutline = "\ue96b";

        public const string PhoneSolid = "\ue96c";

        public const string PictureOutline = "\ue96d";

        public const string PictureSolid = "\ue96e";

        public const string PinLocationOutline = "\ue96f";

        public const string PinLocationSolid = "\ue970";

        public const string PurseOutline = "\ue971";

        public const string PurseSolid = "\ue972";

        public const string Recharge = "\ue973";

        public const string Resize = "\ue974";

        public const string Search = "\ue975";

        public const string SendOutline = "\ue976";

        public const string SendSolid = "\ue977";

        public const string ShieldSolid = "\ue978";

        public const string ShoppingBagOutline = "\ue979";

        public const string ShoppingBagSolid = "\ue97A";

        public const string ShowOutline = "\ue97B";

        public const string ShowSolid = "\ue97C";

        public const string StarOutline = "\ue97D";

        public const string StarSolid = "\ue97E";

        public const string SubtractOutline = "\ue97F";

        public const string SubtractSolid = "\ue980";

        public const string TrashOutline = "\ue981";

        public const string TrashSolid = "\ue982";

        public const string TwitterOutline = "\ue983";

        public const string TwitterSolid = "\ue984";

        public const string Undefined = "\ue985";

        public const string UnlockOutline = "\ue986";

        public const string UnlockSolid = "\ue987";

        public const string UserOutline = "\ue988";

        public const string UserSolid = "\ue989";

        public const string VideogamesOutline = "\ue98a";

        public const string VideogamesSolid = "\ue98b";

        public const string WatchOutline = "\ue98c";

        public const string WatchSolid = "\ue98d";

        public const string Web = "\ue98e";

        public const string YoutubeOutline = "\ue98f";

        public const string YoutubeSolid = "\ue990";

        public const string AddCircleOutline = "\ue991";

        public const string Close = "\ue992";

        public const string ChatOutline = "\ue993";

        public const string ChatSolid = "\ue994";

        public const string CheckboxIndeterminate = "\ue995";

        public const string CheckboxUnchecked = "\ue996";

        public const string EditOutline = "\ue997";

        public const string EditSolid = "\ue998";

        public const string LocationOutline = "\ue999";

        public const string LocationSolid = "\ue99a";

        public const string RadiobuttonChecked = "\ue99b";

        public const string RadiobuttonUnchecked = "\ue99c";

        public const string Share = "\ue99d";

        public const string ShieldOutline = "\ue99e";

        public const string ToggleOffOutline = "\ue99f";

        public const string ToggleOffSolid = "\ue9a0";

        public const string ToggleOnOutline = "\ue9a1";

        public const string ToggleOnSolid = "\ue9a2";
    }
}
