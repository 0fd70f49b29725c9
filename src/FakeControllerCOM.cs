/*
 * Simulates a two-motor controller in memory, with no serial or network I/O: the port is only a
 * flag, each motor's position is an int field, and one shared flag reports motion for either
 * motor. Move commands write the new position at once and then run Move, which holds the moving
 * flag true for two seconds on a background task. Status queries therefore see motion while the
 * reported position is already the target. GetAllStatus packs that state into bytes, and the
 * setter and jog commands report success without changing state.
 */
using log4net;
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CalteVel
{
    public class FakeControllerCOM : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string portName;
        public string DevType;
        /// <summary>
        /// Set by OpenPort and cleared by ClosePort; only IsOpen reads it.
        /// </summary>
        private bool _portOpened = false;

        private int _position1 = 0;
        private int _position2 = 0;

        /// <summary>
        /// One flag for both motors, written by Move, Stop and StopAll and read by IsMoving and
        /// GetAllStatus.
        /// </summary>
        private bool _moving = false;

        public FakeControllerCOM(string com, string devType)
        {
            portName = com;
            DevType = devType;
        }

        public void InitializeDev()
        {
        }
        #region CRC
        /// <summary>
        /// Computes a 16-bit CRC, most significant bit first, starting from zero and XORing in 4129
        /// whenever the top bit shifts out; the two result bytes come from BitConverter, so their
        /// order follows the machine's endianness.
        /// </summary>
        private static byte[] CalcCrc(byte[] data)
        {
            Int16 crc = new Int16();
            for (int j = 0; j < data.Length; j++)
            {
                crc = (Int16)(crc ^ (data[j] << 8));
                for (int i = 0; i < 8; i++)
                {
                    // A negative Int16 widens to an int with bit 15 set, so this test sees the top
                    // bit even though crc is signed; the Int16 casts drop bits shifted past 16.
                    if ((crc & 0x8000) != 0)
                        crc = (Int16)((crc << 1) ^ 4129);
                    else
                        crc = (Int16)(crc << 1);
                }

            }
            return (BitConverter.GetBytes(crc));
        }
        /// <summary>
        /// Tests bit pos counting from the least significant bit, e.g. b = 0x03 gives true for pos
        /// 1 and false for pos 2.
        /// </summary>
        private bool IsBitSet(byte b, int pos)
        {
            return (b & (1 << pos)) != 0;
        }
        #endregion
        #region Communication

        public bool OpenPort()
        {
            return _portOpened = true;
        }
        public bool IsOpen()
        {
            return _portOpened;
        }
        public void ClosePort()
        {
            _portOpened = false;
        }

        /// <summary>
        /// Returns a new array holding first then second; neither input is changed, and a null
        /// input throws on its Length.
        /// </summary>
        public static byte[] Combine2(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }
        public static byte[] Combine3(byte[] first, byte[] second, byte[] third)
        {
            byte[] ret = new byte[first.Length + second.Length + third.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            Buffer.BlockCopy(third, 0, ret, first.Length + second.Length, third.Length);
            return ret;
        }

        public bool SendCMD(string cmd, byte[] data)
        {
            return true;
        }
        #endregion

        #region Sending commands
        /// <summary>
        /// Only suppresses finalization; the class holds no port or handle to release.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public byte[] GetStatus(int motor)
        {
            return new byte[] { };
        }

        /// <summary>
        /// Builds 16 bytes: a 4-byte status block and motor 1's position, then the same block and
        /// motor 2's position. With _position1 = 100 and no motion, the first eight bytes on a
        /// little-endian machine are 00 00 00 00 64 00 00 00.
        /// </summary>
        public byte[] GetAllStatus()
        {
            byte[] position1 = BitConverter.GetBytes(_position1);
            byte[] position2 = BitConverter.GetBytes(_position2);
            byte[] status;

            if (_moving)
            {
                status = new byte[] { 0x03, 0, 0, 0 };
            }
            else
            {
                status = new byte[] { 0, 0, 0, 0 };
            }
            byte[] firstStatus = Combine2(status, position1);
            byte[] secondStatus = Combine2(status, position2);
            return Combine2(firstStatus, secondStatus);
        }

        public string GetSerial()
        {
            return "1MOT" + "12345678";
        }

        public string GetName()
        {
            return "FakeMBE";
        }

        /// <summary>
        /// Any motor number other than 1, such as 0 or 3, reads motor 2's position.
        /// </summary>
        public int GetPosition(int motor)
        {
            if (motor == 1)
            {
                return _position1;
            }
            else
            {
                return _position2;
            }
        }
        /// <summary>
        /// The motor argument is ignored because both motors share one moving flag.
        /// </summary>
        public bool IsMoving(int motor)
        {
            return _moving;
        }

        /// <summary>
        /// Returns 100 bytes that are all zero, whatever motor is asked.
        /// </summary>
        public byte[] GetSettings(int motor)
        {
            byte[] sets = new byte[100];

            for (int i = 0; i < sets.Length; i++)
            {
                sets[i] = 0;
            }
            return sets;
        }

        public bool CheckConnection()
        {
            return true;

        }

        public string GetFirmwareVer()
        {
            return "v1.3.8";

        }
        /// <summary>
        /// Runs on a thread-pool task that blocks for two seconds with the flag set, so awaiting it
        /// finishes about two seconds later.
        /// </summary>
        public async Task Move()
        {
            await Task.Factory.StartNew(() =>
           {
               _moving = true;
               Thread.Sleep(2000);
               _moving = false;
           });
        }

        /// <summary>
        /// Move is started but not awaited, so this returns at once while the flag is still set;
        /// both positions become -20000 whatever motor is passed.
        /// </summary>
        public bool Home(int motor)
        {
            Move();


            _position1 = _position2 = -20000;

            return true;
        }
        public bool HomeAll()
        {
            Move();
            _position1 = _position2 = -20000;
            return true;
        }
        public bool Stop(int motor)
        {
            _moving = false;
            return true;
        }
        public bool StopAll()
        {
            _moving = false;
            return true;
        }

        /// <summary>
        /// The target is stored before the simulated motion, so GetPosition already returns it
        /// during the two seconds that IsMoving is true.
        /// </summary>
        public async Task<bool> MoveTo(int motor, int position)
        {

            if (motor == 1)
            {
                _position1 = position;
            }
            else
            {
                _position2 = position;
            }
            await Move();
            return true;
        }
        public async Task<bool> MoveAllTo(int position1, int position2)
        {
            _position1 = position1;
            _position2 = position2;
            await Move();
            return true;
        }

        /// <summary>
        /// Adds steps to the current position, e.g. -20000 after Home plus 500 gives -19500; in the
        /// default unchecked context the sum wraps on overflow.
        /// </summary>
        public async Task<bool> MoveRel(int motor, int steps)
        {

            if (motor == 1)
            {
                _position1 = _position1 + steps;
            }
            else
            {
                _position2 = _position2 + steps;
            }
            await Move();
            return true;
        }
        /// <summary>
        /// This and the jog, speed, current, name, defaults, settings and limit-switch commands
        /// below return true for any arguments and change no state.
        /// </summary>
        public bool MoveJog(int motor, int dir)
        {
            return true;
        }
        public bool FreeMoveJog(int motor, int dir)
        {
            return true;
        }
        public bool SetSpeed(int motor, int speed)
        {
            return true;
        }
        public bool SetAcceleration(int motor, int accel)
        {
            return true;
        }
        public bool SetDeceleration(int motor, int decel)
        {
            return true;
        }
        public bool SetMainCurrent(int motor, int current)
        {
            return true;
        }
        public bool SetIdleCurrent(int motor, int current)
        {
            return true;
        }
        public bool SetDevName(string name)
        {
            return true;
        }
        public bool SetDefaults()
        {
            return true;
        }

        public bool SetSettings(int motor, byte[] data)
        {
            return true;
        }
        public bool SetLS(int motor, bool stop)
        {
            return true;
        }
        #endregion
    }
}
