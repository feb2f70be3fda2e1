using System;
using System.Timers;

namespace Fenrobex.OPC
{
    public sealed class OPCProxy : OPCBaseClass
    {
        //Timer for scan the plc state for mp
        private Timer timer;
        //PLC ciklus vege ertek eltaroloja
        private bool plcReadyLast;

        //PLC scannsre vege ertek eltaroloja
        private bool plcScannedLast;

        //OPC Cut Log Saw Data
        public OPCCutLogData CutLogSawData;

        //Seged valtozo
        private bool _plcStateChangedEnable;

        //PlcStateChanged delegalt esemeny
        public delegate void PLCStateChanged();

        #region Esemenyek

        public event PLCStateChanged PlcStateChanged;

        #endregion

        #region Konstruktorok

        /// <summary>
        /// OPCProxy konstruktor
        /// </summary>
        /// <param name="srvName">OPC szerver neve</param>
        public OPCProxy(string srvName) : this(srvName, true) { }

        /// <summary>
        /// OPCProxy konstruktor
        /// </summary>
        /// <param name="srvName">OPC szerver neve</param>
        /// <param name="timerStart">True ha letre akarjuk hozni a scanner funkcio timeret (letiltott allapotban)</param>
        public OPCProxy(string srvName, bool timerStart) : base(srvName)
        {
            CutLogSawData = new OPCCutLogData(srvName);
            // With both last values false, flags that are already on at the first enabled tick
            // count as a change and fire immediately.
            plcReadyLast = false;
            plcScannedLast = false;
            
            if (timerStart)
            {
                //Timer definialasa
                timer = new Timer(1000.0);
                // This must follow the timer's creation because the setter calls timer.Stop().
                PlcStateChangedEnable = false;
                //Timer esemenykezelo kozvetlenul a timer_Elapsed function ami 1sec ciklus alatt lepked
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// PLC allapot scan letiltasa --> Timer.Stop() metodus
        /// </summary>
        public void StopScan()
        {
            // The timer exists only when constructed with timerStart true. Otherwise timer is null
            // here and in StartScan and PlcStateChangedEnable.
            timer.Stop();
        }

        /// <summary>
        /// PLC allapot scan engedelyezese --> Timer.Start() metodus
        /// </summary>
        public void StartScan()
        {
            timer.Start();
        }

        #endregion

        #region public properties

        /// <summary>
        /// PLC ready allapot
        /// </summary>
        public bool PLCReady {
            get
            {
           		// True only when the returned text is exactly "1". Any other value reads as false.
           		return DataRead("PLC_COM.M.M1000").Equals("1");
            }
            set
            {
                // Writes "1" or "0", the same encoding the getter compares against.
                DataWrite("PLC_COM.M.M1000", value ? "1" : "0");
            } 
        }

        /// <summary>
        /// PLC Scanned allapot
        /// </summary>
        public bool Scanned { 
            get
            {
                return DataRead("PLC_COM.M.M1003").Equals("1");
            }
            set
            {
                DataWrite("PLC_COM.M.M1003", value ? "1" : "0");
            } 
        }  

        /// <summary>
        /// GET Kezdo elmvegzes oldalrol: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1990-es cimresol
        /// </summary>
        public int SED { 
            get
            {
                // Int32.Parse throws FormatException on non-numeric text and OverflowException
                // outside the Int32 range. The same applies to every D1990 to D1999 getter.
                return Int32.Parse(DataRead("PLC_COM.DR.D1990"));
            }
        }

        /// <summary>
        /// GET Veg elmvegzes oldalrol: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1991-es cimresol
        /// </summary>
        public int LED { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1991"));
            }
        }

        /// <summary>
        /// GET Taper: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1992-es cimresol
        /// </summary>
        public int Taper { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1992"));
            }
        }

        /// <summary>
        /// GET Hosszusag: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1993-es cimresol
        /// </summary>
        public int Length { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1993"));
            }
        }

        /// <summary>
        /// GET Max Rez Vertikal: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1994-es cimresol
        /// </summary>
        public int MaxRezVertikal { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1994"));
            }
        }

        /// <summary>
        /// GET Rezna skara vertikal: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1995-es cimresol
        /// </summary>
        public int ReznaSkaraVertikal { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1995"));
            }
        }
        

        /// <summary>
        /// GET Min level: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1996-es cimresol
        /// </summary>
        public int MinLevel { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1996"));
            }
        }

        /// <summary>
        /// GET Max rez horizontal: PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1997-es cimresol
        /// </summary>
        public int MaxRezHorizontal { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1997"));
            }
        }

        /// <summary>
        /// GET Rezna skara horizontal:  PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1998-es cimresol
        /// </summary>
        public int ReznaSkaraHorizontal { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1998"));
            }
        }
        

        /// <summary>
        /// GET ID code:  PLC-n olvasunk, int erteket olvasunk ki PLC_COM 1999-es cimresol
        /// </summary>
        public int IDCode { 
            get
            {
                return Int32.Parse(DataRead("PLC_COM.DR.D1999"));
            }
        }

        /// <summary>
        /// PLC-ben valtozott allapot delegate esemenyenek engedelyeze/letiltasa -> Timer.Elapsed esemeny
        /// </summary>
        public bool PlcStateChangedEnable
        {
            get
            {
                return _plcStateChangedEnable;
            }
            set
            {
                // Setting true also starts the timer. StartScan alone starts ticking, but every
                // tick returns here until this is true.
                if (value)
                {
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                }

                _plcStateChangedEnable = value;
            }
        }

        #endregion

        /// <summary>
        /// Elmosztatott event fuggveny, amit a Timer vezereli 1sec-ek alatt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // No SynchronizingObject is set, so this runs, and raises PlcStateChanged, on a
            // thread-pool thread. Windows Forms handlers must marshal to the UI thread.
            if (!PlcStateChangedEnable)
            {
                return;
            }

            //Tarolja az aktualis PLC ciklus vege flageket
            bool ready = PLCReady;
            bool scanned = Scanned;

            //Ha valtoztak a buffer ertekkel a ciklus vege PLC flagek, akkor frissitenunk kell az uj ertekeket es ha az aktualis PLC flag pl plcReady as true akkor inditsunk egy plcStateChanged esemenyt, ami PLC Ciklus End ertek vege statusra valtozast jelent es kiertekeljuk/olvasunk PLC-rol adatokat
            if (plcReadyLast != ready || plcScannedLast != scanned)
            {
                // The stored values are updated even when the event is not raised, so a drop to
                // false re-arms the next rising pair.
                plcReadyLast = ready;
                plcScannedLast = scanned;
                if ( PlcStateChanged != null && ready && scanned )
                {
                    PlcStateChanged();
                }
            }
        }

    }
}
