/*
 * Loads an Intel HEX text file, turns its data records into a flat byte image, and streams that
 * image over a serial port to a device that answers with text tokens. IntelHexFile checks the
 * file, splits each line into string fields and inserts fixed filler records at two set line
 * positions. IntelHexWriteBuffer then packs every type 00 record into 3-byte groups, padded to
 * whole pages of 512 words. TransLoader ties them together: OpenHexFile must run first to build
 * the buffer, then TransLoad optionally resets the device, runs the byte handshakes, sends the
 * pages and exposes progress and done/error flags for polling.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace MilaTra {
    /// <summary>
    /// Holds one HEX line as substrings. Parsing never yields type CO; SetConfigrationWord assigns
    /// it to the last two data records, which removes them from every later check for type 00.
    /// </summary>
    class IntelHexDataRecord {
        public const string recordType_Data = "00";
        public const string recordType_EndOfFile = "01";
        public const string recordType_ExtendedLinearAddress = "04";
        public const string recordType_CONFIGRATION = "CO";

        public string startCode;
        public string byteCount;
        public string address;
        public string type;
        public string[] data;
        public string checkSum;

        /// <summary>
        /// Joins the fields with spaces and skips empty data entries, so an end-of-file record
        /// shows no blank data slot; data must not be null.
        /// </summary>
        public override string ToString() {
            string d = startCode;
            d += " " + byteCount;
            d += " " + address;
            d += " " + type;
            foreach (string s in data) {
                if (s.Length != 0) d += " " + s;
            }
            d += " " + checkSum;

            return d;
        }
    }

    class IntelHexData {
        public IntelHexDataRecord[] hex;

        /// <summary>
        /// Replaces the array and fills every slot with a fresh record, because ParseLineToIntelHex
        /// writes into existing records rather than creating them.
        /// </summary>
        public void CreateHexData(int length) {
            hex = new IntelHexDataRecord[length];

            for (int i = 0; i < hex.Length; i++) {
                hex[i] = new IntelHexDataRecord();
            }
        }
    }

    class IntelHexFile : IntelHexData {
        public string filePath;

        /// <summary>
        /// DiscardBufferedData must come before the seek, or the reader would keep returning text
        /// it had already buffered from the old position.
        /// </summary>
        private void StreamSeekBigin(StreamReader sr) {
            sr.DiscardBufferedData();
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Leaves the reader at end of stream, so callers rewind again before reading lines.
        /// </summary>
        private int CountLine(StreamReader sr) {
            StreamSeekBigin(sr);

            int count = 0;
            while (sr.ReadLine() != null) count++;

            return count;
        }

        /// <summary>
        /// Reverses the first four byte pairs, e.g. "11223344" becomes "44332211"; needs at least 8
        /// characters.
        /// </summary>
        private string ReverseByteOrder(string data) {
            return data.Substring(6, 2) + data.Substring(4, 2) + data.Substring(2, 2) + data.Substring(0, 2);
        }

        /// <summary>
        /// Splits the data field into 8-character groups, each byte-reversed; 16 data bytes give 32
        /// characters and four groups. Only counts of one to four groups are filled, and characters
        /// beyond whole groups are dropped.
        /// </summary>
        private string[] ExtractData(string dataString) {
            string[] s = new string[dataString.Length / 2 / 4];

            switch (s.Length) {
                case 1:
                    s[0] = ReverseByteOrder(dataString.Substring(0, 8));
                    break;

                case 2:
                    s[1] = ReverseByteOrder(dataString.Substring(8, 8));
                    s[0] = ReverseByteOrder(dataString.Substring(0, 8));
                    break;

                case 3:
                    s[2] = ReverseByteOrder(dataString.Substring(16, 8));
                    s[1] = ReverseByteOrder(dataString.Substring(8, 8));
                    s[0] = ReverseByteOrder(dataString.Substring(0, 8));
                    break;

                case 4:
                    s[3] = ReverseByteOrder(dataString.Substring(24, 8));
                    s[2] = ReverseByteOrder(dataString.Substring(16, 8));
                    s[1] = ReverseByteOrder(dataString.Substring(8, 8));
                    s[0] = ReverseByteOrder(dataString.Substring(0, 8));
                    break;
            }

            return s;
        }

        /// <summary>
        /// Cuts the fixed Intel HEX layout: start code, count, address and type take the first 9
        /// characters, the last 2 are the checksum, and the data lies between. Types other than 00,
        /// 01 and 04 leave data as it was.
        /// </summary>
        private void ParseLineToIntelHex(string oneLine, IntelHexDataRecord hex) {
            hex.startCode = oneLine.Substring(0, 1);
            hex.byteCount = oneLine.Substring(1, 2);
            hex.address = oneLine.Substring(3, 4);
            hex.type = oneLine.Substring(7, 2);
            hex.checkSum = oneLine.Substring(oneLine.Length - 2, 2);

            switch (hex.type) {
                case IntelHexDataRecord.recordType_Data:
                    hex.data = ExtractData(oneLine.Substring(9, oneLine.Length - 11));
                    break;

                case IntelHexDataRecord.recordType_EndOfFile:
                    hex.data = new string[1];
                    hex.data[0] = "";
                    break;

                case IntelHexDataRecord.recordType_ExtendedLinearAddress:
                    hex.data = new string[1];
                    // Keeps the four hex digits of the upper address as one entry.
                    hex.data[0] = oneLine.Substring(9, 2) + oneLine.Substring(11, 2);
                    break;
            }
        }

        private int CountRecordType_Data() {
            int r = 0;
            foreach (IntelHexDataRecord d in hex) {
                if (d.type == IntelHexDataRecord.recordType_Data) {
                    r++;
                }
            }

            return r;
        }

        /// <summary>
        /// Collects the indices of all type 00 records in order and retypes the last two, so at
        /// least two data records must exist.
        /// </summary>
        private void SetConfigrationWord() {
            int[] lastData = new int[CountRecordType_Data()];
            int co = 0;
            for (int i = 0; i < hex.Length; i++) {
                if (hex[i].type == IntelHexDataRecord.recordType_Data) {
                    lastData[co++] = i;
                }
            }
            hex[lastData[lastData.Length - 2]].type = IntelHexDataRecord.recordType_CONFIGRATION;
            hex[lastData[lastData.Length - 1]].type = IntelHexDataRecord.recordType_CONFIGRATION;
        }

        /// <summary>
        /// The order matters: validate, count lines, size the array, rewind, then parse line by
        /// line.
        /// </summary>
        public void ParseHexFileToIntelHex() {
            using (StreamReader sr = File.OpenText(filePath)) {
                ValidateHexFile(sr);

                int maxLine = CountLine(sr);
                // Traced through ParseLineToIntelHex: count 04, address AAAA, type 00, checksum
                // FF, and one group "FFFFFF00" reversed to "00FFFFFF". Each filler adds 4 to
                // totalByte and writes FF FF FF into the buffer.
                string variableData = ":04AAAA00FFFFFF00FF";
                int co = 0;
                // Reserves room for the 47 and 45 filler records inserted below, so co stays
                // inside the array.
                CreateHexData(maxLine + 47 + 45);

                StreamSeekBigin(sr);
                for (int i = 0; i < maxLine; i++) {
                    // The fillers go in before the file line with index 164, i.e. after the first
                    // 164 lines; validation's 350-line minimum guarantees both insertion points
                    // are reached.
                    if (i == 164) {
                        for (int j = 0; j < 47; j++) ParseLineToIntelHex(variableData, hex[co++]);
                    }
                    if (i == 326) {
                        for (int j = 0; j < 45; j++) ParseLineToIntelHex(variableData, hex[co++]);
                    }

                    ParseLineToIntelHex(sr.ReadLine(), hex[co++]);
                }
                SetConfigrationWord();
            }
        }

        /// <summary>
        /// Rejects any line over 43 characters (9 header + 32 data + 2 checksum, i.e. at most 16
        /// data bytes, matching ExtractData's four groups) and any file with fewer than 350 lines.
        /// </summary>
        private void ValidateHexFile(StreamReader sr) {
            StreamSeekBigin(sr);

            int count = 0;
            string oneLine;
            while ((oneLine = sr.ReadLine()) != null) {
                count++;
                if (oneLine.Length > 43) throw new FormatException("[max record length limit] too long file.");
            }

            if (count < 350) throw new FormatException("[minimam size limit] too short file.");
        }
    }

    class IntelHexWriteBuffer {
        /// <summary>
        /// Counted in instruction words; each word takes 3 bytes in writeBuffer.
        /// </summary>
        public int pageSize = 0x200;

        public int totalByte;
        public int pages;
        public int instructionWords;

        public byte[] writeBuffer;

        /// <summary>
        /// Sums the hex byte counts of type 00 records, fillers included and the two CO records
        /// excluded.
        /// </summary>
        private int CountTotalByte(IntelHexData hexData) {
            int total = 0;
            foreach (IntelHexDataRecord record in hexData.hex) {
                if (record.type == IntelHexDataRecord.recordType_Data) {
                    total += Convert.ToByte(record.byteCount, 16);
                }
            }
            return total;
        }

        public void ParseIntelHexToWriteBuffer(IntelHexData hexData) {
            ParseIntelHexToWriteBuffer_aux(hexData);
        }

        /// <summary>
        /// Example: totalByte 4100 gives 1025 words, 1025 / 512 = 2 remainder 1, so 3 pages and a
        /// buffer of 3 * 512 * 3 = 4608 bytes.
        /// </summary>
        public void ParseIntelHexToWriteBuffer_aux(IntelHexData hexData) {
            totalByte = CountTotalByte(hexData);
            instructionWords = totalByte / 4;
            pages = instructionWords / pageSize;

            if (instructionWords % pageSize != 0) pages++;

            writeBuffer = new byte[pages * pageSize * 3];
            // Prefilled with 0xFF so the unused tail of the last page is sent as FF.
            for (int i = 0; i < writeBuffer.Length; i++) writeBuffer[i] = 0xff;

            int count = 0;
            foreach (IntelHexDataRecord record in hexData.hex) {
                if (record.type == IntelHexDataRecord.recordType_Data) {
                    // １行3Byteを書き込み１行に変換
                    for (int i = 0; i < record.data.Length; i++) {
                        // For the group "44332211" this writes 0x33, 0x22, 0x11; the first byte
                        // pair of each reversed group is skipped.
                        writeBuffer[count++] = Convert.ToByte(record.data[i].Substring(2, 2), 16);
                        writeBuffer[count++] = Convert.ToByte(record.data[i].Substring(4, 2), 16);
                        writeBuffer[count++] = Convert.ToByte(record.data[i].Substring(6, 2), 16);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Callers set COMport, filePath and resetTrigger, call OpenHexFile, then TransLoad, and may
    /// poll currentProgress, endProgress, isDone and isError meanwhile.
    /// </summary>
    public class TransLoader {
        public enum ResetTrigger { software, hardware };
        public ResetTrigger resetTrigger;

        /// <summary>
        /// Set in TransLoad; 500 attempts at 20 ms give roughly a 10 second budget per wait.
        /// </summary>
        private int trialOut;
        private int waitTime;

        public string COMport;
        public string filePath;
        public Int64 currentProgress;
        public Int64 endProgress;
        public bool isDone;
        public bool isError;

        private SerialPort serialPort;
        private IntelHexFile intelHexFile;
        private IntelHexWriteBuffer intelHexWriteBuffer;

        public TransLoader() {
            isDone = false;
            isError = false;
            serialPort = new SerialPort();
            intelHexFile = new IntelHexFile();
            intelHexWriteBuffer = new IntelHexWriteBuffer();
        }

        public bool IsSerialPortAveirable() {
            if (SerialPort.GetPortNames().Length == 0) return false;
            return true;
        }

        /// <summary>
        /// Clears progress and both flags before a new run.
        /// </summary>
        public void Reset() {
            currentProgress = 0;
            endProgress = 0;
            isDone = false;
            isError = false;
        }

        /// <summary>
        /// ArgumentOutOfRangeException must be caught before ArgumentException because it derives
        /// from it. The page-limit FormatException is thrown inside the try, so it reaches the
        /// caller with the generic FormatException message; 40 pages are 20480 words.
        /// </summary>
        public void OpenHexFile() {
            try {
                intelHexFile.filePath = filePath;

                intelHexFile.ParseHexFileToIntelHex();
                intelHexWriteBuffer.ParseIntelHexToWriteBuffer(intelHexFile);

                if (intelHexWriteBuffer.pages >= 40) {
                    throw new FormatException("[program size limit] too long file.");
                }
            }
            catch (FileNotFoundException) {
                throw new FileNotFoundException("[FileNotFoundException] no Hex file.");
            }
            catch (UnauthorizedAccessException) {
                throw new UnauthorizedAccessException("[UnauthorizedAccessException] can not open Hex file.");
            }
            catch (FormatException) {
                throw new FormatException("[FormatException] unexpected Hex file.");
            }
            catch (ArgumentOutOfRangeException) {
                throw new FormatException("[FormatException] Hex file format error. too short format.");
            }
            catch (ArgumentException) {
                throw new FormatException("[ArgumentException] file length is zero.");
            }
        }

        /// <summary>
        /// Closes the port first because SerialPort does not allow changing PortName while open;
        /// this lets TransLoad switch from 9600 to 38400 baud.
        /// </summary>
        private void OpenSerialPort(int baudRate) {
            if (!IsSerialPortAveirable()) throw new IOException("[IOException] no serial port aveirable.");

            if (serialPort.IsOpen) serialPort.Close();
            serialPort.PortName = COMport;
            serialPort.BaudRate = baudRate;
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.DataBits = 8;
            serialPort.Handshake = Handshake.None;
            serialPort.RtsEnable = false; // nessesary!
            serialPort.ReadTimeout = 10000;
            serialPort.Open();
        }

        private void SendHexData(byte hexValue) {
            byte[] sendData = new byte[1] { hexValue };
            serialPort.Write(sendData, 0, 1);
        }

        private void ClearSerialPortBuffer() {
            serialPort.DiscardInBuffer();
            serialPort.DiscardOutBuffer();
        }

        /// <summary>
        /// Pending input is read first and the buffers cleared, so a token that already arrived
        /// counts without sending. Otherwise it resends the byte every waitTime while nothing is
        /// available, then appends what arrived until returnString appears.
        /// </summary>
        private bool SendProtocol(byte hexValue, string returnString) {
            int count = 0;
            string res = "";

            if (serialPort.BytesToRead != 0) {
                res = serialPort.ReadExisting();
                ClearSerialPortBuffer();
            }

            while (res.IndexOf(returnString) == -1) {
                while (serialPort.BytesToRead == 0) {
                    SendHexData(hexValue);
                    Thread.Sleep(waitTime);
                    // count is not reset between outer iterations; with trialOut 500 it gives up
                    // on the 502nd send.
                    if (count++ > trialOut) return false; // dead lock countermeasure.
                }

                res += serialPort.ReadExisting();
            }

            return true;
        }

        /// <summary>
        /// Same loop as the byte overload, but sends the command as a text line ending in
        /// serialPort.NewLine.
        /// </summary>
        private bool SendProtocol(string command, string returnString) {
            int count = 0;
            string res = "";

            if (serialPort.BytesToRead != 0) {
                res = serialPort.ReadExisting();
                ClearSerialPortBuffer();
            }

            while (res.IndexOf(returnString) == -1) {
                while (serialPort.BytesToRead == 0) {
                    serialPort.WriteLine(command);
                    Thread.Sleep(waitTime);
                    if (count++ > trialOut) return false; // dead lock countermeasure.
                }

                res += serialPort.ReadExisting();
            }

            return true;
        }

        /// <summary>
        /// Each page needs its own 0x77 / "startUpdate" handshake, then 1536 raw bytes, then a
        /// "done" line.
        /// </summary>
        private bool SendWriteBuffer() {
            int elementsSize = 3 * intelHexWriteBuffer.pageSize;

            for (int i = 0; i < intelHexWriteBuffer.pages; i++) {
                // start page util sending
                if (!SendProtocol(0x77, "startUpdate")) return false;

                int index = i * elementsSize;

                // data send.
                for (int j = 0; j < elementsSize; j++) {
                    // Ends at endProgress - 1 after the last byte, since endProgress counts every
                    // byte in the buffer.
                    currentProgress = j + index;
                    serialPort.Write(intelHexWriteBuffer.writeBuffer, index + j, 1);
                }

                // completion determination
                int count = 0;
                string res = "";
                // res is replaced by each line rather than accumulated. ReadLine can also throw
                // TimeoutException after the 10 s ReadTimeout, which propagates out of TransLoad.
                while (res.IndexOf("done") == -1) {
                    while (serialPort.BytesToRead == 0) {
                        Thread.Sleep(waitTime);
                        if (count++ > trialOut) return false; // dead lock countermeasure.
                    }

                    res = serialPort.ReadLine();
                }
            }

            return true;
        }

        /// <summary>
        /// With a fresh buffer pages is 0, so no page is sent; OpenHexFile must have run first.
        /// </summary>
        public void TransLoad() {
            try {
                isDone = false;
                isError = false;
                endProgress = intelHexWriteBuffer.pages * 3 * intelHexWriteBuffer.pageSize;

                if (resetTrigger == ResetTrigger.software) {
                    trialOut = 500;
                    waitTime = 20; //[ms]

                    // send a reset signal and wait confirmation.
                    OpenSerialPort(9600);
                    // The result is ignored, so the run continues even if "reboot" never arrives.
                    SendProtocol("RESET", "reboot");
                }
                else {
                    waitTime = 20; //[ms]
                    trialOut = 500;
                }

                // Reopens at the upload rate, then expects in order 0x55 / "waitCommand", 0xa7 /
                // "update", all pages, 0xee / "endUpdate"; the || chain stops at the first
                // failure.
                OpenSerialPort(38400);

                // wait start signal
                if (!SendProtocol(0x55, "waitCommand") || !SendProtocol(0xa7, "update") || !SendWriteBuffer() || !SendProtocol(0xee, "endUpdate")) {
                    isError = true;
                    throw new TimeoutException("[TimeoutException] timeout has orrured.");
                }
                Thread.Sleep(500); //[ms]
            }
            catch (Exception e) {
                isError = true;
                throw e;
            }
            finally {
                // Runs on success and on error, so a poller sees isDone true together with isError
                // when the upload failed.
                if (serialPort.IsOpen) {
                    serialPort.Close();
                }
                isDone = true;
            }
        }
    }
}
