/*
 * Builds the minimum and maximum alignment limits of one axle type as formatted strings and shows
 * them four at a time, with paging through the sets. The constructor chooses the layout from the
 * axle's type. Drive, steer, tag and non-steering lift axles get three pages, keyed 0 to 2, of
 * four entries each, and show navigation buttons. Every other type gets a single page with
 * out-of-square in the fourth slot, plus an optional parallelism entry in FifthAngle. SetAngleInfo
 * copies the four entries of one page into FirstAngle to FourthAngle. The next and previous
 * commands move the current page and wrap around at either end.
 */
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class AxleWithLimitsViewModel : ViewModelBase
    {
        /// <summary>
        /// Pages of limit entries keyed by page number. Keys are added in ascending order, either
        /// 0, 1 and 2 or just 0. SetAngleInfo reads indexes 0 to 3 of a page, so every list must
        /// hold at least four entries.
        /// </summary>
        readonly Dictionary<int, List<AngleInfo>> _browseAngleInfo = new Dictionary<int, List<AngleInfo>>();
        /// <summary>
        /// Current page key. It starts at 0, which matches the SetAngleInfo(0) call at the end of
        /// the constructor, and it is changed only by NextAngles and PreviousAngles.
        /// </summary>
        int _pageInAngleInfo;
        /// <summary>
        /// This field initializer runs before the constructor body. It is typed as object, so the
        /// Language property reaches its Translate member through dynamic dispatch.
        /// </summary>
        object LanguageService = ServiceManager.Services.Service<ILanguageService>();

        /// <summary>
        /// Each AngleUnit parameter sets the display unit for one group of limits. The toe unit
        /// also formats the steering box and parallelism limits, and outOfSqauare is used only on
        /// the single-page path.
        /// </summary>
        public AxleWithLimitsViewModel(AxleType axleType, AngleUnit toe, AngleUnit camber, AngleUnit caster, AngleUnit KPI, AngleUnit TOOT, AngleUnit maxTurn, AngleUnit outOfSqauare)
        {
            AxleType = axleType;
            // The axle's numeric Type is cast to cs.AxleTypes and compared against four members.
            // Any value outside those four, including one with no named member, takes the
            // single-page else branch.
            if ((cs.AxleTypes)axleType.Type == cs.AxleTypes.Drive || (cs.AxleTypes)axleType.Type == cs.AxleTypes.Steer || (cs.AxleTypes)axleType.Type == cs.AxleTypes.Tag || (cs.AxleTypes)axleType.Type == cs.AxleTypes.NonSteeringLift)
            {
                // Page 0 holds total toe, left and right camber, and the steering box. The
                // steering box entry takes its range from the ToeCenterPoint limits.
                _browseAngleInfo.Add(0, new List<AngleInfo>
                    {
                        new AngleInfo
                            {
                                // Every entry formats both its limits with the same call,
                                // Angle.Format(limit, unit, false). The resulting strings go
                                // straight into MinValue and MaxValue.
                                AngleIndex = Angles.Toe,
                                MinValue = Angle.Format(axleType.TotalToeMin, toe, false),
                                MaxValue = Angle.Format(axleType.TotalToeMax, toe, false)
                            },
                        new AngleInfo
                        {
                            AngleIndex = Angles.Camber_Left,
                            MinValue = Angle.Format(axleType.CamberLeftMin, camber, false),
                            MaxValue = Angle.Format(axleType.CamberLeftMax, camber, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.Camber_Right,
                            MinValue = Angle.Format(axleType.CamberRightMin, camber, false),
                            MaxValue = Angle.Format(axleType.CamberRightMax, camber, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.SteeringBox,
                            MinValue = Angle.Format(axleType.ToeCenterPointMin, toe, false),
                            MaxValue = Angle.Format(axleType.ToeCenterPointMax, toe, false)
                        }
                    });

                // Page 1 holds left and right caster, then left and right KPI, each in its own
                // unit.
                _browseAngleInfo.Add(1, new List<AngleInfo>
                    {
                        new AngleInfo
                        {
                            AngleIndex = Angles.Caster_Left,
                            MinValue = Angle.Format(axleType.CasterLeftMin, caster, false),
                            MaxValue = Angle.Format(axleType.CasterLeftMax, caster, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.Caster_Right,
                            MinValue = Angle.Format(axleType.CasterRightMin, caster, false),
                            MaxValue = Angle.Format(axleType.CasterRightMax, caster, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.KPI_Left,
                            MinValue = Angle.Format(axleType.KPILeftMin, KPI, false),
                            MaxValue = Angle.Format(axleType.KPILeftMax, KPI, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.KPI_Right,
                            MinValue = Angle.Format(axleType.KPIRightMin, KPI, false),
                            MaxValue = Angle.Format(axleType.KPIRightMax, KPI, false)
                        }
                    });
                // Page 2 holds left and right maximum turn, followed by the TOOT entries. The TOOT
                // entries are built from the TOOTLeft20 and TOOTRight20 limits.
                _browseAngleInfo.Add(2, new List<AngleInfo>
                    {
                        new AngleInfo
                        {
                            AngleIndex = Angles.MaxTurn_Left,
                            MinValue = Angle.Format(axleType.MaxTurnLeftMin, maxTurn, false),
                            MaxValue = Angle.Format(axleType.MaxTurnLeftMax, maxTurn, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.MaxTurn_Right,
                            MinValue = Angle.Format(axleType.MaxTurnRightMin, maxTurn, false),
                            MaxValue = Angle.Format(axleType.MaxTurnRightMax, maxTurn, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.TOOT_Left,
                            MinValue = Angle.Format(axleType.TOOTLeft20Min, TOOT, false),
                            MaxValue = Angle.Format(axleType.TOOTLeft20Max, TOOT, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.TOOT_Right,
                            MinValue = Angle.Format(axleType.TOOTRight20Min, TOOT, false),
                            MaxValue = Angle.Format(axleType.TOOTRight20Max, TOOT, false)
                        }
                    });
                // HasNavigationButtons is an auto-property that raises no change notification. It
                // is assigned here, before any binding could observe a change.
                HasNavigationButtons = true;
            }
            else
            {
                // Single-page layout, with out-of-square formatted in its own unit in the fourth
                // slot instead of the steering box entry.
                _browseAngleInfo.Add(0, new List<AngleInfo>
                    {
                        new AngleInfo
                            {
                                AngleIndex = Angles.Toe,
                                MinValue = Angle.Format(axleType.TotalToeMin, toe, false),
                                MaxValue = Angle.Format(axleType.TotalToeMax, toe, false)
                            },
                        new AngleInfo
                        {
                            AngleIndex = Angles.Camber_Left,
                            MinValue = Angle.Format(axleType.CamberLeftMin, camber, false),
                            MaxValue = Angle.Format(axleType.CamberLeftMax, camber, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.Camber_Right,
                            MinValue = Angle.Format(axleType.CamberRightMin, camber, false),
                            MaxValue = Angle.Format(axleType.CamberRightMax, camber, false)
                        },
                        new AngleInfo
                        {
                            AngleIndex = Angles.OOS,
                            MinValue = Angle.Format(axleType.OutOfSquareMin, outOfSqauare, false),
                            MaxValue = Angle.Format(axleType.OutOfSquareMax, outOfSqauare, false)
                        } });
                // FifthAngle is filled only for parallel axles on this path. On every other path
                // it stays null, and paging never touches it.
                if (axleType.IsParallel)
                    FifthAngle = new AngleInfo
                    {
                        AngleIndex = Angles.Parallelism,
                        MinValue = Angle.Format(axleType.ParallelismMin, toe, false),
                        MaxValue = Angle.Format(axleType.ParallelismMax, toe, false)
                    };
                HasNavigationButtons = false;
            }
            // This call must come after the dictionary is filled, because it indexes page 0
            // directly. It raises change notifications for all four slot properties.
            SetAngleInfo(0);

            CommandNextAngles = new Command(NextAngles, true);
            CommandPreviousAngles = new Command(PreviousAngles, true);
        }

        /// <summary>
        /// Backing field for FirstAngle. Like the other slots, it is set as a whole AngleInfo by
        /// SetAngleInfo.
        /// </summary>
        AngleInfo _fristAngle;
        public AngleInfo FirstAngle
        {
            get { return _fristAngle; }
            set 
            {
                _fristAngle = value;
                OnPropertyChanged("FirstAngle");
            }
        }

        AngleInfo _secondAngle;
        public AngleInfo SecondAngle
        {
            get { return _secondAngle; }
            set
            {
                _secondAngle = value;
                OnPropertyChanged("SecondAngle");
            }
        }

        AngleInfo _thirdAngle;
        public AngleInfo ThirdAngle
        {
            get { return _thirdAngle; }
            set
            {
                _thirdAngle = value;
                OnPropertyChanged("ThirdAngle");
            }
        }

        AngleInfo _fourthAngle;
        public AngleInfo FourthAngle
        {
            get { return _fourthAngle; }
            set
            {
                _fourthAngle = value;
                OnPropertyChanged("FourthAngle");
            }
        }

        AngleInfo _fifthAngle;
        /// <summary>
        /// FifthAngle is set only in the constructor. Unlike the first four slots, it is not
        /// replaced when the page changes.
        /// </summary>
        public AngleInfo FifthAngle
        {
            get { return _fifthAngle; }
            set
            {
                _fifthAngle = value;
                OnPropertyChanged("FifthAngle");
            }
        }

        string _firstAngleName;
        public string FirstAngleName
        {
            get { return _firstAngleName; }
            set
            {
                _firstAngleName = value;
                OnPropertyChanged("FirstAngleName");
            }
        }

        string _secondAngleName;
        public string SecondAngleName
        {
            get { return _secondAngleName; }
            set
            {
                _secondAngleName = value;
                OnPropertyChanged("SecondAngleName");
            }
        }

        string _thirdAngleName;
        public string ThirdAngleName
        {
            get { return _thirdAngleName; }
            set
            {
                _thirdAngleName = value;
                OnPropertyChanged("ThirdAngleName");
            }
        }

        string _fourthAngleName;
        public string FourthAngleName
        {
            get { return _fourthAngleName; }
            set
            {
                _fourthAngleName = value;
                OnPropertyChanged("FourthAngleName");
            }
        }

        /// <summary>
        /// The numeric name, minimum and maximum properties below are plain notifying properties.
        /// SetAngleInfo does not update them, so they stay independent of the page entries.
        /// </summary>
        double _firstAngleMinValue;
        public double FirstAngleMinValue
        {
            get { return _firstAngleMinValue; }
            set
            {
                _firstAngleMinValue = value;
                OnPropertyChanged("FirstAngleMinValue");
            }
        }

        double _firstAngleMaxValue;
        public double FirstAngleMaxValue
        {
            get { return _firstAngleMaxValue; }
            set
            {
                _firstAngleMaxValue = value;
                OnPropertyChanged("FirstAngleMaxValue");
            }
        }

        double _secondAngleMinValue;
        public double SecondAngleMinValue
        {
            get { return _secondAngleMinValue; }
            set
            {
                _secondAngleMinValue = value;
                OnPropertyChanged("SecondAngleMinValue");
            }
        }

        double _secondAngleMaxValue;
        public double SecondAngleMaxValue
        {
            get { return _secondAngleMaxValue; }
            set
            {
                _secondAngleMaxValue = value;
                OnPropertyChanged("SecondAngleMaxValue");
            }
        }

        double _thirdAngleMinValue;
        public double ThirdAngleMinValue
        {
            get { return _thirdAngleMinValue; }
            set
            {
                _thirdAngleMinValue = value;
                OnPropertyChanged("ThirdAngleMinValue");
            }
        }

        double _thirdAngleMaxValue;
        public double ThirdAngleMaxValue
        {
            get { return _thirdAngleMaxValue; }
            set
            {
                _thirdAngleMaxValue = value;
                OnPropertyChanged("ThirdAngleMaxValue");
            }
        }

        double _fourthAngleMinValue;
        public double FourthAngleMinValue
        {
            get { return _fourthAngleMinValue; }
            set
            {
                _fourthAngleMinValue = value;
                OnPropertyChanged("FourthAngleMinValue");
            }
        }

        double _fourthAngleMaxValue;
        public double FourthAngleMaxValue
        {
            get { return _fourthAngleMaxValue; }
            set
            {
                _fourthAngleMaxValue = value;
                OnPropertyChanged("FourthAngleMaxValue");
            }
        }

        AxleType _axleType;
        public AxleType AxleType
        {
            get { return _axleType; }
            set
            {
                _axleType = value;
                OnPropertyChanged("AxleType");
            }
        }

        /// <summary>
        /// Returns the language service's Translate member. Because the lookup goes through
        /// dynamic, it is resolved at runtime and not checked by the compiler.
        /// </summary>
        public object Language
        {
            get
            {
                return ((dynamic)LanguageService).Translate;
            }
        }

        /// <summary>
        /// Identifies which limit an AngleInfo describes. The constructor uses each member once,
        /// except OOS and Parallelism, which appear only on the single-page path.
        /// </summary>
        public enum Angles
        {
            Toe,
            Camber_Left,
            Camber_Right,
            SteeringBox,
            Caster_Left,
            Caster_Right,
            KPI_Left,
            KPI_Right,
            MaxTurn_Left,
            MaxTurn_Right,
            TOOT_Left,
            TOOT_Right,
            OOS,
            Parallelism
        }

        /// <summary>
        /// Exposes a member of Angles typed as System.Enum. The getter always returns Angles.Toe,
        /// whatever page is shown.
        /// </summary>
        public System.Enum AngleItems
        {
            get { return Angles.Toe; }
        }

        public Command CommandPreviousAngles { get; private set; }
        public Command CommandNextAngles { get; private set; }

        /// <summary>
        /// Advances the page and wraps around at the end. With three pages the sequence is 0, 1, 2,
        /// then 0 again. With a single page, key 1 is missing, so the page resets to 0 and the same
        /// entries are set again.
        /// </summary>
        void NextAngles()
        {
            _pageInAngleInfo++;
            if (_browseAngleInfo.ContainsKey(_pageInAngleInfo))
                SetAngleInfo(_pageInAngleInfo);
            else
            {
                _pageInAngleInfo = 0;
                SetAngleInfo(_pageInAngleInfo);
            }
        }

        /// <summary>
        /// Steps back one page and wraps around at the start. From page 0, key -1 is missing, so
        /// the page becomes the last key in the dictionary's enumeration order. For the three-page
        /// layout, filled in ascending order, that is page 2.
        /// </summary>
        void PreviousAngles()
        {
            _pageInAngleInfo--;
            if (_browseAngleInfo.ContainsKey(_pageInAngleInfo))
                SetAngleInfo(_pageInAngleInfo);
            else
            {
                _pageInAngleInfo = _browseAngleInfo.Keys.Last();
                SetAngleInfo(_pageInAngleInfo);
            }
        }

        /// <summary>
        /// The page key must exist in the dictionary, or the indexer throws. Each of the four
        /// assignments raises its own property change notification.
        /// </summary>
        void SetAngleInfo(int page)
        {
            FirstAngle = _browseAngleInfo[page][0];
            SecondAngle = _browseAngleInfo[page][1];
            ThirdAngle = _browseAngleInfo[page][2];
            FourthAngle = _browseAngleInfo[page][3];
        }

        public bool HasNavigationButtons { get; set; }
    }

    /// <summary>
    /// Holds one row of limits. MinValue and MaxValue are display strings already formatted in the
    /// chosen unit, not numbers.
    /// </summary>
    public class AngleInfo
    {
        public AxleWithLimitsViewModel.Angles AngleIndex { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
    }
}
