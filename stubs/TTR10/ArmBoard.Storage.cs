// STAND-IN for the ARM board's storage (README): its file system (files of 256-byte clusters,
// written in bulk and read in bulk or at an offset), its D-flash pages, and its user programs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TTR10Stub
{
    public partial class ArmBoard
    {
        public const int ClusterSize = 256, PageSize = 264, PageCount = 32768, MaxPacketSize = 20480;
        const byte ERROR_FILE_NOT_FOUND = 0x0A, ERROR_REPETITIVE_FILE_NAME = 0x0D, ERROR_EMPTY_CLUSTER_NOT_FOUND = 0x0F,
            ERROR_FILE_IS_OPEN = 0x10, ERROR_FILE_ISNOT_OPEN = 0x11, ERROR_EOF_OCCURED = 0x12, ERROR_HARD_FULL = 0x13;

        public class StubFile
        {
            public byte No, Version = 1;
            public string Name;
            public int FirstCluster, LastCluster;
            public DateTime Created;
            public bool Open, Deleted;     //a file deleted not physically keeps its clusters
            public List<byte> Data = new List<byte>();
            public int MaxSize { get { return (LastCluster - FirstCluster + 1) * ClusterSize; } }
        }

        public class UserProgram
        {
            public byte[] Specification = new byte[41];     //name 20, size 2, date 8, time 6, start address 3, status 1, checksum 1
            public char Status { get { return (char)Specification[39]; } }
            public int StartAddress { get { return Specification[36] + Specification[37] * 256 + Specification[38] * 65536; } }
        }

        public readonly List<StubFile> Files = new List<StubFile>();
        public readonly byte[] HardProperty = new byte[7];                 //number of files, used clusters (2), reserve (4)
        public readonly Dictionary<int, byte[]> Pages = new Dictionary<int, byte[]>();
        public readonly Dictionary<int, byte> ProgramMemory = new Dictionary<int, byte>();
        public readonly UserProgram[] Programs = { new UserProgram(), new UserProgram(), new UserProgram() };
        public byte ActiveProgram;
        public int ExecutedAddress = -1;

        //a bulk write in progress: its command frame, the file, the bytes still to come
        byte[] bulkCommand;
        StubFile bulkFile;
        int bulkLeft, bulkTotal;

        StubFile Find(byte[] data, int offset)
        {
            string name = Text(data, offset, 19);
            return Files.FirstOrDefault(f => !f.Deleted && f.Name == name);
        }

        int UsedClusters { get { return Files.Sum(f => f.LastCluster - f.FirstCluster + 1); } }

        // The raw chunks of a bulk write: each takes the reports of one buffer, then an acknowledge.
        protected override void TakeIncoming()
        {
            if (bulkFile == null)
            {
                base.TakeIncoming();
                return;
            }
            int chunk = bulkTotal <= MaxPacketSize ? bulkTotal : BufferSize / ClusterSize * ClusterSize;     //as TTRCommands sends them
            int reportsBytes = (chunk + ReportLength - 2) / (ReportLength - 1) * (ReportLength - 1);
            if (incoming.Count < reportsBytes)
                return;
            int take = Math.Min(chunk, bulkLeft);
            bulkFile.Data.AddRange(incoming.GetRange(0, take));
            incoming.Clear();
            bulkLeft -= take;
            Ok(bulkCommand);
            if (bulkLeft == 0)
                bulkFile = null;
        }

        void AnswerStorage(byte[] frame, int code, byte[] data)
        {
            StubFile file;
            switch (code)
            {
                case 60100:     //create: name, maximum size (3)
                    int clusters = Math.Max(1, (data[19] + data[20] * 256 + data[21] * 65536 + ClusterSize - 1) / ClusterSize);
                    int first = FreeClusters(clusters);
                    if (Find(data, 0) != null) Fail(frame, ERROR_REPETITIVE_FILE_NAME);
                    else if (first < 0) Fail(frame, ERROR_HARD_FULL);
                    else
                    {
                        Files.Add(new StubFile { No = (byte)(Files.Select(f => (int)f.No).DefaultIfEmpty(0).Max() + 1), Name = Text(data, 0, 19), FirstCluster = first, LastCluster = first + clusters - 1, Created = Clock });
                        HardProperty[0]++;
                        SetUsedClusters(UsedClusters);
                        Ok(frame);
                    }
                    break;
                case 60101:
                    Ok(frame, HardProperty);
                    break;
                case 60102:
                    Array.Copy(data, HardProperty, 7);
                    Ok(frame);
                    break;
                case 60103:     //the file table: number of files, used clusters, 34 bytes a file
                    List<StubFile> listed = Files.Where(f => !f.Deleted).ToList();
                    List<byte> table = new List<byte> { (byte)listed.Count, HardProperty[1], HardProperty[2] };
                    foreach (StubFile f in listed)
                    {
                        table.Add(f.No);
                        table.AddRange(Bytes(f.Name));
                        table.AddRange(new[] { (byte)(f.Data.Count % 256), (byte)(f.Data.Count / 256 % 256), (byte)(f.Data.Count / 65536) });
                        table.AddRange(new[] { (byte)(f.Created.Year % 100), (byte)f.Created.Month, (byte)f.Created.Day, (byte)f.Created.Hour, (byte)f.Created.Minute, (byte)f.Created.Second });
                        table.AddRange(new[] { (byte)(f.FirstCluster % 256), (byte)(f.FirstCluster / 256), f.Version, (byte)(f.LastCluster % 256), (byte)(f.LastCluster / 256) });
                    }
                    Ok(frame, table.ToArray());
                    break;
                case 60104:     //rename: name, new name
                    file = Find(data, 0);
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else if (Find(data, 19) != null) Fail(frame, ERROR_REPETITIVE_FILE_NAME);
                    else
                    {
                        file.Name = Text(data, 19, 19);
                        Ok(frame);
                    }
                    break;
                case 60105:     //delete: name, physically (its clusters erased) or not (only out of the table)
                    file = Find(data, 0);
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else if (file.Open) Fail(frame, ERROR_FILE_IS_OPEN);
                    else
                    {
                        file.Deleted = true;
                        if (data[19] != 0)
                        {
                            Files.Remove(file);
                            if (HardProperty[0] > 0) HardProperty[0]--;
                            SetUsedClusters(UsedClusters);
                        }
                        Ok(frame);
                    }
                    break;
                case 60106:
                    file = Find(data, 0);
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else
                    {
                        file.Data.Clear();
                        Ok(frame);
                    }
                    break;
                case 60107:     //bulk write: name, number of bytes (3); the bytes follow in chunks, each acknowledged
                    file = Find(data, 0);
                    int count = data[19] + data[20] * 256 + data[21] * 65536;
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else if (file.Data.Count + count > file.MaxSize) Fail(frame, ERROR_EMPTY_CLUSTER_NOT_FOUND);
                    else
                    {
                        Ok(frame);
                        if (count > 0)
                        {
                            bulkCommand = frame;
                            bulkFile = file;
                            bulkLeft = bulkTotal = count;
                        }
                    }
                    break;
                case 60108:     //bulk read: the response, then the file's bytes in the reports after it
                    file = Find(data, 0);
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else
                    {
                        Ok(frame);
                        if (file.Data.Count > 0)
                            Send(file.Data.ToArray());
                    }
                    break;
                case 60109:     //first empty sector: number of empty sectors, its address (3)
                    int sectorClusters = 256, sectors = DFlashSize / ClusterSize / sectorClusters;
                    List<int> empty = Enumerable.Range(0, sectors).Where(s => !Files.Any(f => f.FirstCluster < (s + 1) * sectorClusters && f.LastCluster >= s * sectorClusters)).ToList();
                    int address = empty.Count > 0 ? empty[0] * sectorClusters * ClusterSize : 0;
                    Ok(frame, (byte)Math.Min(255, empty.Count), (byte)(address % 256), (byte)(address / 256 % 256), (byte)(address / 65536));
                    break;
                case 60112:     //read an open file: number, offset (3), number of bytes (2)
                    file = Files.FirstOrDefault(f => !f.Deleted && f.No == data[0]);
                    int offset = data[1] + data[2] * 256 + data[3] * 65536, length = data[4] + data[5] * 256;
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else if (!file.Open) Fail(frame, ERROR_FILE_ISNOT_OPEN);
                    else if (offset + length > file.Data.Count) Fail(frame, ERROR_EOF_OCCURED);
                    else Ok(frame, file.Data.GetRange(offset, length).ToArray());
                    break;
                case 60113:
                    file = Find(data, 0);
                    if (file == null) Fail(frame, ERROR_FILE_NOT_FOUND);
                    else
                    {
                        file.Open = true;
                        Ok(frame);
                    }
                    break;
                case 60114:
                    Files.ForEach(f => f.Open = false);
                    Ok(frame);
                    break;
                case 60119:
                    Files.Clear();
                    Array.Clear(HardProperty, 0, HardProperty.Length);
                    Pages.Clear();
                    Ok(frame);
                    break;
                case 10120:     //read a page: page (2), offset (2), number of bytes (2)
                case 10121:     //write a page: the same, then the bytes
                    int page = data[0] + data[1] * 256, from = data[2] + data[3] * 256, bytes = data[4] + data[5] * 256;
                    if (page >= PageCount || from + bytes > PageSize) { Fail(frame, ERROR_PARAMETER); break; }
                    if (!Pages.ContainsKey(page))
                        Pages[page] = Enumerable.Repeat((byte)0xFF, PageSize).ToArray();
                    if (code == 10121)
                    {
                        Array.Copy(data, 6, Pages[page], from, bytes);
                        Ok(frame);
                    }
                    else
                        Ok(frame, Pages[page].Skip(from).Take(bytes).ToArray());
                    break;
                case 10122:     //erase: 1 chip, 2 sector (number in the high byte), 3 block of 8 pages, 4 page
                    int number = data[1] + data[2] * 256;
                    int[] span = data[0] == 1 ? new[] { 0, PageCount } : data[0] == 2 ? new[] { data[2] * 256, 256 } : data[0] == 3 ? new[] { number * 8, 8 } : data[0] == 4 ? new[] { number, 1 } : null;
                    if (span == null) { Fail(frame, ERROR_PARAMETER); break; }
                    foreach (int p in Pages.Keys.Where(p => p >= span[0] && p < span[0] + span[1]).ToList())
                        Pages.Remove(p);
                    Ok(frame);
                    break;
                case 10112:     //user program specification: number, then the specification
                    if (data[0] < 1 || data[0] > 3) { Fail(frame, ERROR_PARAMETER); break; }
                    Array.Copy(data, 1, Programs[data[0] - 1].Specification, 0, 41);
                    Ok(frame);
                    break;
                case 10103:
                    if (data[0] < 1 || data[0] > 3) Fail(frame, ERROR_PARAMETER);
                    else Ok(frame, Programs[data[0] - 1].Specification);
                    break;
                case 60110:     //status of a user program: number, status
                    if (data[0] < 1 || data[0] > 3) { Fail(frame, ERROR_PARAMETER); break; }
                    Programs[data[0] - 1].Specification[39] = data[1];
                    Ok(frame);
                    break;
                case 10104:
                    Ok(frame, ActiveProgram);
                    break;
                case 10105:
                    ActiveProgram = data[0];
                    Ok(frame);
                    break;
                case 10113:     //user program data: address (3), erase flag, the bytes
                    int start = data[0] + data[1] * 256 + data[2] * 65536;
                    if (data[3] == 1)
                        foreach (int a in ProgramMemory.Keys.Where(a => a >= start && a < start + 32768).ToList())
                            ProgramMemory.Remove(a);
                    for (int i = 4; i < data.Length; i++)
                        ProgramMemory[start + i - 4] = data[i];
                    Ok(frame);
                    break;
                case 10114:     //execute: the program at the address, or the active one (address 0); it must be valid
                    int at = data[0] + data[1] * 256 + data[2] * 65536;
                    UserProgram program = at == 0 ? (ActiveProgram >= 1 && ActiveProgram <= 3 ? Programs[ActiveProgram - 1] : null) : Programs.FirstOrDefault(p => p.StartAddress == at);
                    if (program == null || program.Status != 'V') Fail(frame, ERROR_PARAMETER);
                    else
                    {
                        ExecutedAddress = program.StartAddress;
                        Ok(frame);
                    }
                    break;
                default:
                    Fail(frame, ERROR_SERIAL_COMMAND);
                    break;
            }
        }

        void SetUsedClusters(int clusters)
        {
            HardProperty[1] = (byte)(clusters % 256);
            HardProperty[2] = (byte)(clusters / 256);
        }

        // The first run of free clusters of the given length, -1 if none.
        int FreeClusters(int clusters)
        {
            int first = 0;
            foreach (StubFile f in Files.OrderBy(f => f.FirstCluster))
            {
                if (f.FirstCluster - first >= clusters)
                    return first;
                first = Math.Max(first, f.LastCluster + 1);
            }
            return first + clusters <= DFlashSize / ClusterSize ? first : -1;
        }
    }
}
