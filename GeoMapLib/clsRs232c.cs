/*
 * Wraps one SerialPort for a Windows Forms program, holding it in m_port from open until close.
 * open builds and opens the port, closing any earlier one first. Most read, write and control
 * methods check m_port and return a sentinel (-1, -2, 0 or an empty string) when no port is there.
 * Non-timeout exceptions are shown through Util.MsgBox and reported as negative codes.
 * readBlockData extracts byte frames bounded by start and end patterns, and getPortsInfo lists COM
 * ports found through WMI.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace GeoMapLib {
	public class clsRs232c {
		private SerialPort m_port;

		public struct stPortInfo {
			public string portName;
			public string pnpName;
			public string manufacturer;
			public string deviceId;
		}

		public clsRs232c() {
		}

		#region private methods
		private void Rs232C_DataReceived(
			Object sender,
			System.IO.Ports.SerialDataReceivedEventArgs e)
		{
		}
		#endregion private methods 

		#region public methods

		public int open(string portName, int baudrate) {
			return open(portName, baudrate, 0, 8, 1);	//パリティなし
		}

		public int open(
			string portName, int baudrate, int parity, int dataBits, int stopBits)
		{
			try {
				// Parity codes 0-4 map to None, Odd, Even, Mark, Space and stopBits codes 0-3 to
				// None, One, Two, OnePointFive; any other code falls back to no parity or one stop
				// bit.
				Parity parityType;
				switch (parity) {
				case 0:
					parityType = Parity.None;
					break;
				case 1:
					parityType = Parity.Odd;
					break;
				case 2:
					parityType = Parity.Even;
					break;
				case 3:
					parityType = Parity.Mark;
					break;
				case 4:
					parityType = Parity.Space;
					break;
				default:
					parityType = Parity.None;
					break;
				}

				StopBits stopBitsType;
				switch (stopBits) {
				case 0:
					stopBitsType = StopBits.None;
					break;
				case 1:
					stopBitsType = StopBits.One;
					break;
				case 2:
					stopBitsType = StopBits.Two;
					break;
				case 3:
					stopBitsType = StopBits.OnePointFive;
					break;
				default:
					stopBitsType = StopBits.One;
					break;
				}

				close();	// 前に開いたポートがあれば閉じてから開く
				m_port = new SerialPort();
				m_port.PortName = portName;
				m_port.BaudRate = baudrate;
				m_port.Parity = parityType;
				m_port.DataBits = dataBits;
				m_port.StopBits = stopBitsType;
				// DTR and RTS are raised before Open and set again after it.
				m_port.DtrEnable = true;
				m_port.RtsEnable = true;

				// Any failure in setup or Open is shown and returns -1, leaving m_port holding the
				// unopened port object.
				m_port.Open();

				//DataReceived イベントハンドラを作成.
				m_port.DataReceived += new SerialDataReceivedEventHandler(Rs232C_DataReceived);

				m_port.RtsEnable = true;
				m_port.DtrEnable = true;

			}
			catch (Exception e) {
				MsgBox(e.Message);
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Returns boxed 0 or -1; clearing m_port lets the other methods see that no port is held.
		/// </summary>
		public object close() {
			try {
				if (m_port == null) return 0;

				if (m_port.IsOpen) m_port.Close();
				m_port = null;
			}
			catch (Exception e) {
				MsgBox(e.Message);
				return -1;
			}
			return 0;
		}

		public void clearRecvBuff() {
			if (m_port == null) return;
			m_port.DiscardInBuffer();
		}

		public void clearSendBuff() {
			if (m_port == null) return;
			m_port.DiscardOutBuffer();
		}

		public int bytesToRead() {
			if (m_port == null) return -1;
			return m_port.BytesToRead;
		}

		public object setRTS(bool onoff) {
			if (m_port == null) return -1;
			m_port.RtsEnable = onoff;
			return 0;
		}
		public object setDTR(bool onoff) {
			if (m_port == null) return -1;
			m_port.DtrEnable = onoff;
			return 0;
		}
		public object setReadTimeOut(int msec) {
			if (m_port == null) return -1;

			try {
				if (msec >= 0) {
					m_port.ReadTimeout = msec;
				}
				else {
					// -1 is SerialPort.InfiniteTimeout, so any negative msec makes reads wait
					// without limit.
					m_port.ReadTimeout = -1;
				}
			}
			catch (Exception e) {
				MsgBox(e.Message);
				return -1;
			}

			return 0;
		}
		public byte readByte() {
			if (m_port == null) return 0;
			// A missing port also yields 0, and a read timeout is not caught here, so
			// TimeoutException reaches the caller.
			return (byte)(m_port.ReadByte());
		}

		public string readLine() {
			return readLine("");
		}

		public string readLine(string newLineStr) {
			if (m_port == null) return "";
			if (!m_port.IsOpen) return "";

			try {
				string retStr;
				if (!string.IsNullOrEmpty(newLineStr)) {
					// NewLine is swapped only for this read; readLineLoop catches its own
					// exceptions, so the restore still runs after a timeout.
					string lastNewLineStr = m_port.NewLine;
					m_port.NewLine = newLineStr;
					retStr = readLineLoop();
					m_port.NewLine = lastNewLineStr;
				}
				else {
					retStr = readLineLoop();
				}

				return retStr;
			}

			catch (Exception e) {
				MsgBox(e.Message);
				return "";
			}
		}


		public string readLineLoop() {
			string retStr = "";
			try {
				while (true) {
					// Waits for the first byte by pumping the UI message queue, so this wait is
					// not bounded by ReadTimeout; only the following ReadLine is.
					if (m_port.BytesToRead == 0) {
						Application.DoEvents();
						continue;
					}

					retStr = m_port.ReadLine();
					break;
				}

				return retStr;

			}
			catch (System.TimeoutException) {
				return "";
			}
			catch (Exception e) {
				MsgBox(e.Message);
				return "";
			}
		}

		public int write(byte[] buff, int numBytes) {
			if (m_port == null) return -1;
			if (!m_port.IsOpen) return -2;

			try {
				// Returns numBytes on success, 0 on a write timeout and -3 on other errors.
				m_port.Write(buff, 0, numBytes);
				return numBytes;
			}
			catch (System.TimeoutException) {
				return 0;
			}
			catch (Exception e) {
				MsgBox(e.Message);
				return -3;
			}
		}

		public int read(byte[] buff, int numBytes) {
			if (m_port == null) return -1;
			if (!m_port.IsOpen) return -2;

			try {
				// 届いた分ずつ待って読む。頼んだ数が揃う前に読み込みのタイムアウトになれば 0 を返す
				int recvBytes = 0;
				while (recvBytes < numBytes) {
					// On timeout, bytes already read stay in buff even though 0 is returned.
					recvBytes += m_port.Read(buff, recvBytes, numBytes - recvBytes);
				}
				return numBytes;
			}
			catch (System.TimeoutException) {
				return 0;
			}
			catch (Exception e) {
				MsgBox(e.Message);
				return -3;
			}
		}

		public int readBlockData(byte[] startData, byte[] endData, ref byte[] buffer) {
			return readBlockData(startData, endData, ref buffer, false);
		}

		public int readBlockData(byte[] startData, byte[] endData, ref byte[] buffer, bool append) {
			if (m_port == null) return -1;
			if (!m_port.IsOpen) return -2;
			if (endData == null) return -3;

			try {
				int buffSize;
				int recvIx;
				// A null buffer or append false gives a fresh 10000-byte array; append true keeps
				// the existing contents, adds 10000 bytes and writes after them.
				if (buffer == null) {
					buffSize = 10000;
					buffer = new byte[buffSize];
					recvIx = 0;
				}
				else {
					if (append) {
						recvIx = buffer.Length;
						buffSize = recvIx + 10000;
						Array.Resize(ref buffer, buffSize);
					}
					else {
						buffSize = 10000;
						buffer = new byte[buffSize];
						recvIx = 0;
					}
				}

				// startIx makes the return value count only bytes received by this call.
				int startIx = recvIx;

				byte dt;
				int ix;
				bool matched;

				//Search start pattern
				if (startData != null) {
					while (true) {
						// Bytes before the start pattern are discarded and the pattern is not
						// stored. After a mismatch the search resumes with the next byte, so the
						// mismatching byte is not retried as a first byte.
						if (m_port.ReadByte() == startData[0]) {
							matched = true;
							for (ix = 1; ix < startData.Length; ix++) {
								if (m_port.ReadByte() != startData[ix]) {
									matched = false;
									break;
								}
							}
							if (matched) break;
						}
					}
				}

				//Loop to receive
				while (true) {
					// Bytes are stored until the first end-pattern byte arrives; the array grows
					// by 10000 whenever it fills.
					dt = (byte)m_port.ReadByte();
					if (dt != endData[0]) {
						buffer[recvIx++] = dt;
						if (recvIx == buffSize) {
							buffSize += 10000;
							Array.Resize(ref buffer, buffSize);
						}
						continue;
					}

					//FIRST CHARRACTER OF THE END PATTERN WAS RECEIVED
					while (true) {
						matched = true;
						// With a one-byte end pattern this loop is skipped and the frame ends at
						// once.
						for (ix = 1; ix < endData.Length; ix++) {
							if ((dt = (byte)m_port.ReadByte()) != endData[ix]) {
								matched = false;
								break;
							}
						}
						//ALL CHARRACTERS OF THE END PATTERN WERE RECEIVED
						if (matched) break;
						//DOESN'T MATCH END PATTERN
						if (recvIx + ix + 100 > buffSize) {
							buffSize += 10000;
							Array.Resize(ref buffer, buffSize);
						}
						// After ix matching bytes fail, those bytes were data and are copied back
						// from endData. If the failing byte is endData[0] the match restarts from
						// it; otherwise it is stored. Example with end 0D 0A and input 41 0D 42:
						// 41 stored, 0D starts a match, 42 fails at ix=1, then 0D and 42 are
						// stored.
						Array.Copy(endData, 0, buffer, recvIx, ix);
						recvIx += ix;
						if (dt != endData[0]) break;
					}
					if (matched) break;

					buffer[recvIx++] = dt;
				}

				//END OF LOOP
				//LAST DATA WAS RECEIVED THAT MATCHED END PATTERN
				Array.Resize(ref buffer, recvIx);
				// The end pattern is excluded and buffer is trimmed to recvIx. On timeout the
				// result is 0 and buffer keeps the enlarged, untrimmed array with the bytes
				// received so far.
				return (recvIx - startIx);
			}
			catch (System.TimeoutException) {
				return 0;
			}
			catch (Exception e) {
				MsgBox(e.Message);
				return -1;
			}
		}

		public static int getPortsInfo(ref stPortInfo[] portsInfo) {
			try {
				// Matches the first "(COMn)" in a device name; the parentheses are then stripped
				// to leave the port name, such as COM3.
				Regex regex = new Regex(@"\(COM[0-9]+\)");
				System.Management.ManagementObjectSearcher objSearcher =
					new System.Management.ManagementObjectSearcher(
						"Select * From Win32_PnPEntity Where Name like '%(COM%)%'");
				System.Management.ManagementObjectCollection objCollection = objSearcher.Get();
				int portsNum = 0;
				foreach (ManagementObject obj in objCollection) {
					string name = obj["Name"].ToString();
					Match m = regex.Match(name);
					string portName = m.Value;
					if (portName == "") continue;

					portName = portName.Substring(1, portName.Length - 2);

					// portsInfo is resized to the count found so far, so a passed-in array keeps
					// only that many entries; with no match it is left untouched and 0 is
					// returned.
					Array.Resize(ref portsInfo, portsNum + 1);

					portsInfo[portsNum].portName = portName;
					portsInfo[portsNum].pnpName = name;
					portsInfo[portsNum].manufacturer = Convert.ToString(obj["Manufacturer"]);	// 製造元の無い機器は ""
					portsInfo[portsNum].deviceId = obj["DeviceID"].ToString();

					portsNum++;
				}
				objCollection.Dispose();
				objSearcher.Dispose();
				return portsNum;
			}
			catch (System.Exception exc) {
				MsgBox(exc.ToString());
				return -1;
			}
		}
		#endregion public methods

		#region private methods
		/// <summary>
		/// All non-timeout catch blocks in this class report through this.
		/// </summary>
		public static void MsgBox(string message) {
			Util.MsgBox(message);
		}
		#endregion private methods
	}
}
