/*
 * Holds a meter's settings as text, in five nested group classes that one MeterParameters object
 * creates in its constructor and exposes through properties. Every value is a string, and no
 * property parses, range-checks or reports changes, so callers convert and validate. Calibration
 * data is the only group with fixed-size storage: one-dimensional arrays of ten slots and two
 * ten-by-eleven tables. Groups are classes and are handed out by reference. A caller that keeps a
 * group object sees later edits made through the parent until that group is replaced.
 */
namespace MeterParameters
{
    /// <summary>
    /// Groups all meter settings under one object. Each group is non-null after construction, but
    /// every setter stores whatever it is given, null included.
    /// </summary>
    public class MeterParameters
    {
        /// <summary>
        /// Backing fields for the five group properties. The constructor fills them, and they
        /// change only through the matching setters.
        /// </summary>
        private UserParameters user;
        private CaliParameters cali;
        private IDParameters iD;
        private AnalogPameters analog;
        private TunePameters tune;


        /// <summary>
        /// Returns the held instance itself, so parameters.User.Flow = "50.0" edits the object
        /// stored here. Assigning replaces the whole group at once.
        /// </summary>
        public UserParameters User
        {
            get { return user; }
            set { this.user = value; }
        }         

        /// <summary>
        /// The setter takes any CaliParameters as given, including one whose arrays were later
        /// swapped for arrays of other sizes.
        /// </summary>
        public CaliParameters Cali
        {
            get { return cali; }
            set { this.cali = value; }
        }

        public IDParameters ID
        {
            get { return iD; }
            set { this.iD = value; }
        }

        public AnalogPameters Analog
        {
            get { return analog; }
            set { this.analog = value; }
        }

        public TunePameters Tune
        {
            get { return tune; }
            set { this.tune = value; }
        }

        /// <summary>
        /// Creates all five groups up front, so a chain such as parameters.Cali.Zero[0] on a new
        /// object reads null instead of throwing NullReferenceException.
        /// </summary>
        public MeterParameters()
        { 
            // The five groups do not depend on one another, so the order of these assignments does
            // not matter.
            this.user = new UserParameters();
            this.cali = new CaliParameters();
            this.iD = new IDParameters();
            this.analog = new AnalogPameters();
            this.tune = new TunePameters();
        }


        /// <summary>
        /// Readings and choices on the user side, all held as text. The ranges in the field
        /// comments are not enforced here: setting Flow to "150" is stored unchanged.
        /// </summary>
        public class UserParameters                                                    // 用户参数类
        {
            /// <summary>
            /// Like every string field in these classes, each field starts as null until something
            /// assigns it.
            /// </summary>
            private string flow;                                                         // 测量值  (0.0 -- 100.0%)   字符串变量
            private string setpoint;                                                     // 设定值  (0.0 -- 100.0%)
            /// <summary>
            /// The stated range is not checked, and the string is kept in whatever notation the
            /// caller writes it in.
            /// </summary>
            private string valve;                                                        // 阀门驱动信号  (0000H -- FFF8H)
            /// <summary>
            /// The zero versus non-zero rule has to be applied after parsing, because as strings
            /// "0" and "0.0" are not equal.
            /// </summary>
            private string setpointSource;                                               // 设定值来源 ( 0 表示 串口, 非 0 表示 模拟量)
            private string analogOut;                                                    // 模拟输出  ( 0.0 -- 100.0%)
            private string fullScale;                                                    // 满刻度值 main.FlowRange
            /// <summary>
            /// Each text value and its matching index field are stored separately. Setting GasName,
            /// for example, does not change GasNameIndex, and the reverse also holds.
            /// </summary>
            private string units;
            private string gasName;                                                      // 工质
            /// <summary>
            /// Index values are strings as well. Nothing here ties them to a list, so a caller that
            /// uses one as a position must parse and bound it.
            /// </summary>
            private string gasNameIndex;                                                 // 工质选择
            private string analogOutIndex;                                               // 模拟输出方式
            private string valveIndex;                                                   // 阀接近方式
            private string setpointSourceIndex;                                          // 给定方式
            private string unitIndex;                                                    // 流量单位选择

            /// <summary>
            /// Like all properties of this class, a plain pass-through to its field with no
            /// conversion.
            /// </summary>
            public string Flow
            {
                get { return flow; }
                set { this.flow = value; }
            }

            public string Setpoint
            {
                get { return setpoint; }
                set { this.setpoint = value; }
            }

            public string Valve
            {
                get { return valve; }
                set { this.valve = value; }
            }

            public string SetpointSource
            {
                get { return setpointSource; }
                set { this.setpointSource = value; }
            }

            public string AnalogOut
            {
                get { return analogOut; }
                set { this.analogOut = value; }
            }

            public string FullScale
            {
                get { return fullScale; }
                set { this.fullScale = value; }
            }

            public string Units
            {
                get { return units; }
                set { this.units = value; }
            }

            public string GasName
            {
                get { return gasName; }
                set { this.gasName = value; }
            }

            /// <summary>
            /// The index setters accept any text, including null or non-numeric strings.
            /// </summary>
            public string GasNameIndex
            {
               get { return gasNameIndex; }
               set { this.gasNameIndex = value; }
            }

            public string AnalogOutIndex
            {
               get { return analogOutIndex; }
               set { this.analogOutIndex = value; }
            }

            public string ValveIndex
            {
               get { return valveIndex; }
               set { this.valveIndex = value; }
            }

            public string SetpointSourceIndex
            {
               get { return setpointSourceIndex; }
               set { this.setpointSourceIndex = value; }
            }

            public string UnitIndex
            {
               get { return unitIndex; }
               set { this.unitIndex= value; }
            } 
        }


        /// <summary>
        /// Control tuning constants kept as text. No relation between them is enforced: MinPWM
        /// "900" with MaxPWM "100" is stored unchanged.
        /// </summary>
        public class TunePameters                                                                       // 串口板参数类
        {
            /// <summary> 测控部分：比例环节常数 </summary>
            private string pControl;                                                                    // 测控部分：比例环节常数          
            /// <summary> 测控部分：积分环节常数 </summary>
            private string iControl;                                                                    // 测控部分：积分环节常数
            /// <summary> 测控部分：预估增益 </summary>
            private string predictor;                                                                   // 测控部分：预估增益
            /// <summary> 测控部分：取样次数 </summary>
            private string boxCar;                                                                      // 测控部分：取样次数
            /// <summary> 测控部分：最小PWM </summary>
            private string minPWM;                                                                      // 测控部分：最小PWM
            /// <summary> 测控部分：最大PWM </summary>
            private string maxPWM;                                                                      // 测控部分：最大PWM
            /// <summary> 测控部分：百分比截止值 </summary>
            private string percentCutoff;                                                               // 测控部分：百分比截止值

            /// <summary> 测控部分：比例环节常数 </summary>
            public string PControl
            {
                // The tuning properties read and write their fields directly, so a value is
                // exactly what was last assigned.
                get { return pControl; }
                set { this.pControl = value; }
            }

            /// <summary> 测控部分：积分环节常数 </summary>
            public string IControl
            {
                get { return iControl; }
                set { this.iControl = value; }
            }

            /// <summary> 测控部分：预估增益 </summary>
            public string Predictor
            {
                get { return predictor; }
                set { this.predictor = value; }
            }

            /// <summary> 测控部分：取样次数 </summary>
            public string BoxCar
            {
                get { return boxCar; }
                set { this.boxCar = value; }
            }

            /// <summary> 测控部分：最小PWM </summary>
            public string MinPWM
            {
                get { return minPWM; }
                set { this.minPWM = value; }
            }

            /// <summary> 测控部分：最大PWM </summary>
            public string MaxPWM
            {
                get { return maxPWM; }
                set { this.maxPWM = value; }
            }

            /// <summary> 测控部分：百分比截止值 </summary>
            public string PercentCutoff
            {
                get { return percentCutoff; }
                set { this.percentCutoff = value; }
            }


        }

        /// <summary>
        /// Holds 24 analog values in three groups of eight, named In, Out and Measured. Each group
        /// uses the same eight suffixes: five Zero entries (Five, One, Ten, Four, Twenty) and three
        /// Span entries (Five, Ten, Twenty). One and Four have no Span field in any group.
        /// </summary>
        public class AnalogPameters
        {
            /// <summary>
            /// The In values. Like the Out and Measured groups, they are separate strings with no
            /// link to the other two groups.
            /// </summary>
            private string inFiveZero;
            private string inOneZero;
            private string inTenZero;
            private string inFourZero;
            private string inTwentyZero;
            private string inFiveSpan;
            private string inTenSpan;
            private string inTwentySpan;

            /// <summary>
            /// The Out values use the same eight suffixes as the In group.
            /// </summary>
            private string outFiveZero;
            private string outOneZero;
            private string outTenZero;
            private string outFourZero;
            private string outTwentyZero;
            private string outFiveSpan;
            private string outTenSpan;
            private string outTwentySpan;

            /// <summary>
            /// The Measured values use the same eight suffixes again, so a caller can compare
            /// entries with the same suffix across the three groups.
            /// </summary>
            private string measuredFiveZero;
            private string measuredOneZero;
            private string measuredTenZero;
            private string measuredFourZero;
            private string measuredTwentyZero;
            private string measuredFiveSpan;
            private string measuredTenSpan;
            private string measuredTwentySpan;     
            
            /// <summary>
            /// Each property of this class is a direct getter and setter over the field of the same
            /// name.
            /// </summary>
            public string InFiveZero
            {
                get { return inFiveZero; }
                set { this.inFiveZero = value; }
            }

            public string InOneZero
            {
                get { return inOneZero; }
                set { this.inOneZero = value; }
            }

            public string InTenZero
            {
                get { return inTenZero; }
                set { this.inTenZero = value; }
            }

            public string InFourZero
            {
                get { return inFourZero; }
                set { this.inFourZero = value; }
            }

            public string InTwentyZero
            {
                get { return inTwentyZero; }
                set { this.inTwentyZero = value; }
            }

            public string InFiveSpan
            {
                get { return inFiveSpan; }
                set { this.inFiveSpan = value; }
            }

            public string InTenSpan
            {
                get { return inTenSpan; }
                set { this.inTenSpan = value; }
            }

            public string InTwentySpan
            {
                get { return inTwentySpan; }
                set { this.inTwentySpan = value; }
            }

            public string OutFiveZero
            {
                get { return outFiveZero; }
                set { this.outFiveZero = value; }
            }

            public string OutOneZero
            {
                get { return outOneZero; }
                set { this.outOneZero = value; }
            }

            public string OutTenZero
            {
                get { return outTenZero; }
                set { this.outTenZero = value; }
            }

            public string OutFourZero
            {
                get { return outFourZero; }
                set { this.outFourZero = value; }
            }

            public string OutTwentyZero
            {
                get { return outTwentyZero; }
                set { this.outTwentyZero = value; }
            }

            public string OutFiveSpan
            {
                get { return outFiveSpan; }
                set { this.outFiveSpan = value; }
            }

            public string OutTenSpan
            {
                get { return outTenSpan; }
                set { this.outTenSpan = value; }
            }

            public string OutTwentySpan
            {
                get { return outTwentySpan; }
                set { this.outTwentySpan = value; }
            }

            public string MeasuredFiveZero
            {
                get { return measuredFiveZero; }
                set { this.measuredFiveZero = value; }
            }

            public string MeasuredOneZero
            {
                get { return measuredOneZero; }
                set { this.measuredOneZero = value; }
            }

            public string MeasuredTenZero
            {
                get { return measuredTenZero; }
                set { this.measuredTenZero = value; }
            }

            public string MeasuredFourZero
            {
                get { return measuredFourZero; }
                set { this.measuredFourZero = value; }
            }

            public string MeasuredTwentyZero
            {
                get { return measuredTwentyZero; }
                set { this.measuredTwentyZero = value; }
            }

            public string MeasuredFiveSpan
            {
                get { return measuredFiveSpan; }
                set { this.measuredFiveSpan = value; }
            }

            public string MeasuredTenSpan
            {
                get { return measuredTenSpan; }
                set { this.measuredTenSpan = value; }
            }

            public string MeasuredTwentySpan
            {
                get { return measuredTwentySpan; }
                set { this.measuredTwentySpan = value; }
            }
            
        }

        /// <summary>
        /// Calibration storage. Seven one-dimensional arrays share a length of ten, and the two
        /// tables share a first dimension of ten, so index i reaches the same slot in every one of
        /// them. The tables have eleven columns per slot.
        /// </summary>
        public class CaliParameters          // 标定参数类
        {
            /// <summary>
            /// A single string, not an array. To use it as a slot position, a caller must parse it,
            /// and a value outside 0 to 9 throws IndexOutOfRangeException on these arrays.
            /// </summary>
            private string gasIndex;            // 气体标定工质
            /// <summary>
            /// Starts as a ten-element array whose elements are all null.
            /// </summary>
            private string[] gasName;           // 气体名称
            private string[] fullScale;         // 气体量程 

            /// <summary>
            /// Per-slot numeric data, still held as text, one entry for each of the ten slots.
            /// </summary>
            private string[] density;           // 流体密度[10]     
            private string[] kFactor;           // 体积流量[10]     
            private string[] zero;              // 零点电压[10] 
            private string[] span;              // 满度电压[10] 
            /// <summary>
            /// The count stored in a slot is text. Nothing checks it against the eleven columns
            /// available in diff and flow.
            /// </summary>
            private string[] points;            // 标定点数[10] 

            /// <summary>
            /// A rectangular array read as diff[slot, column]. After construction GetLength(0) is
            /// 10 and GetLength(1) is 11, so diff[10, 0] or diff[0, 11] throws.
            /// </summary>
            private string[,] diff;             // 差压信号[10][11] 
            /// <summary>
            /// Has the same shape as diff. The code keeps the two tables separate and does not keep
            /// their entries in step.
            /// </summary>
            private string[,] flow;             // 给定流量信号[10][11] 

            public string GasIndex
            {
                get { return gasIndex; }
                set { this.gasIndex = value; }
            }

            /// <summary>
            /// The getter returns the stored array, not a copy, so GasName[2] = "x" changes it in
            /// place. The setter swaps the reference without any size check.
            /// </summary>
            public string[] GasName
            {
                get { return gasName; }
                set { this.gasName = value; }
            }

            public string[] FullScale
            {
                get { return fullScale; }
                set { this.fullScale = value; }
            }
            
            /// <summary>
            /// Like the other array properties, replacing this array with one of another length
            /// changes which indexes are valid for this slot data only.
            /// </summary>
            public string[] Density
            {
                get { return density; }
                set { this.density = value; }
            }

            public string[] KFactor
            {
                get { return kFactor; }
                set { this.kFactor = value; }
            }

            public string[] Zero
            {
                get { return zero; }
                set { this.zero = value; }
            }

            public string[] Span
            {
                get { return span; }
                set { this.span = value; }
            }

            public string[] Points
            {
                get { return points; }
                set { this.points = value; }
            }

            /// <summary>
            /// Returns the table itself, so element writes through Diff[i, j] change the stored
            /// data.
            /// </summary>
            public string[,] Diff
            {
                get { return diff; }
                set { this.diff = value; }
            }

            public string[,] Flow
            {
                get { return flow; }
                set { this.flow = value; }
            }

            /// <summary>
            /// Allocates every array at its fixed size, so indexing works immediately. The elements
            /// read null until they are filled.
            /// </summary>
            public CaliParameters()
            {
                this.gasName = new string[10];
                this.fullScale = new string[10];
                this.density = new string[10];
                this.kFactor = new string[10];
                this.zero = new string[10];
                this.span = new string[10];
                this.points = new string[10];
                this.diff = new string[10, 11];
                this.flow = new string[10, 11];
            }

        }

        /// <summary> 温度补偿参数，还未定义，还未使用，留待后用  </summary>
        public class TempCompParameters
        { 
        }

        /// <summary>
        /// Identity values for the meter, all plain strings with no format checks. Date, for
        /// example, is kept exactly as written.
        /// </summary>
        public class IDParameters
        {
            private string version;
            private string date;
            private string manufactureNumber;
            private string serialNumber;
            private string type;
            private string password;

            /// <summary>
            /// Each property here passes straight through to its field, so the value read back is
            /// the last one assigned.
            /// </summary>
            public string Version
            {
                get { return version; }
                set { this.version = value; }
            }

            public string Date
            {
                get { return date; }
                set { this.date = value; }
            }

            public string ManufactureNumber
            {
                get { return manufactureNumber; }
                set { this.manufactureNumber = value; }
            }

            public string SerialNumber
            {
                get { return serialNumber; }
                set { this.serialNumber = value; }
            }

            public string Type
            {
                get { return type; }
                set { this.type = value; }
            }

            public string Password
            {
                get { return password; }
                set { this.password = value; }
            }

        }
    }

}
