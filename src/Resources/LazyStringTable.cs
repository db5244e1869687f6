/*
 * Serves a fixed table of 365 strings, numbered 0 to 364, by decoding slices of one shared UTF-8
 * byte buffer the first time each is asked for and reusing the result afterwards. Each numbered
 * getter checks its own slot in StringCache and, only when that slot is null, calls LoadString
 * with three constants: its slot index, a byte offset and a byte length. LoadString decodes the
 * bytes, stores the string in the slot and returns it. The two static arrays are the only state
 * and both must be assigned before any getter runs. The slices sit back to back in EncodedBytes,
 * covering bytes 0 up to 6785 with no gaps or overlaps.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Resources
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class LazyStringTable
	{
		/// <summary>
		/// Holds the UTF-8 bytes of every entry end to end, with no separators or length prefixes,
		/// so entry boundaries exist only as the offset and length constants inside the getters. It
		/// must hold at least 6785 bytes, because GetString364 reads bytes 6779 to 6784. With a
		/// shorter array, a getter whose slice runs past the end throws ArgumentOutOfRangeException
		/// on its first call. If the field is null, the first decode throws ArgumentNullException.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Has one slot per getter, indexed by the number in the getter's name, and null means the
		/// entry has not been decoded yet. It needs at least 365 elements, since GetString364
		/// touches index 364. Any non-null value already in a slot is returned as it is, without
		/// EncodedBytes being read. If this field is null, every getter fails on the array read
		/// before any decoding starts.
		/// </summary>
		internal static string[] StringCache;

		/// <summary>
		/// Decodes length bytes starting at offset, stores the string in slot index and returns
		/// that same instance, so on one thread the first call and every later call hand back one
		/// object. The length counts bytes, not characters: UTF-8 uses one to four bytes per code
		/// point, so a slice decodes to at most length chars. There is no locking, so two threads
		/// that both find the slot empty each decode, and the later store overwrites the earlier
		/// one with equal text.
		/// </summary>
		private static string LoadString(int index, int offset, int length)
		{
			// Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing. A
			// range error still throws, though: a negative offset or length, or an offset plus
			// length beyond EncodedBytes.Length. Nothing catches that exception here, so it
			// reaches the getter's caller and the slot stays null, which means the next call
			// decodes again.
			string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
			// Storing the string before returning is what makes each entry decode only once.
			// Without this store, every call would find a null slot and run the UTF-8 decode
			// again.
			LazyStringTable.StringCache[index] = value;
			return value;
		}

		/// <summary>
		/// Slot 0 uses a zero-length slice at offset 0, so decoding yields an empty string. That
		/// string is not null, so it is cached and later calls take the cached value without
		/// calling LoadString. Offset 0 is also where GetString1 starts, because a zero-length
		/// slice takes up no bytes.
		/// </summary>
		public static string GetString0()
		{
			// The ?? operator calls LoadString only when the slot holds null, and any other value,
			// including an empty string, short-circuits the call. The number read from StringCache
			// and the index passed to LoadString are the same, so the decoded string lands in the
			// slot the next call reads.
			return LazyStringTable.StringCache[0] ?? LazyStringTable.LoadString(0, 0, 0);
		}

		/// <summary>
		/// Reads the first bytes that are actually used, 0 to 3. Its end, 0 + 4 = 4, is the offset
		/// of GetString2; every getter after it likewise starts at the previous offset plus the
		/// previous length.
		/// </summary>
		public static string GetString1()
		{
			return LazyStringTable.StringCache[1] ?? LazyStringTable.LoadString(1, 0, 4);
		}

		/// <summary>
		/// GetString2 to GetString8 take 4 bytes each, at offsets 4, 8, 12, 16, 20, 24 and 28, so
		/// together they cover bytes 4 to 31. Making any length longer or shorter requires moving
		/// every later offset by the same amount, or the slices will overlap or leave gaps.
		/// </summary>
		public static string GetString2()
		{
			return LazyStringTable.StringCache[2] ?? LazyStringTable.LoadString(2, 4, 4);
		}

		public static string GetString3()
		{
			return LazyStringTable.StringCache[3] ?? LazyStringTable.LoadString(3, 8, 4);
		}

		public static string GetString4()
		{
			return LazyStringTable.StringCache[4] ?? LazyStringTable.LoadString(4, 12, 4);
		}

		public static string GetString5()
		{
			return LazyStringTable.StringCache[5] ?? LazyStringTable.LoadString(5, 16, 4);
		}

		public static string GetString6()
		{
			return LazyStringTable.StringCache[6] ?? LazyStringTable.LoadString(6, 20, 4);
		}

		public static string GetString7()
		{
			return LazyStringTable.StringCache[7] ?? LazyStringTable.LoadString(7, 24, 4);
		}

		public static string GetString8()
		{
			return LazyStringTable.StringCache[8] ?? LazyStringTable.LoadString(8, 28, 4);
		}

		/// <summary>
		/// The length changes to 6 here. GetString9 to GetString12 read 6 bytes each at 32, 38, 44
		/// and 50, and end at 56, where GetString13 begins.
		/// </summary>
		public static string GetString9()
		{
			return LazyStringTable.StringCache[9] ?? LazyStringTable.LoadString(9, 32, 6);
		}

		public static string GetString10()
		{
			return LazyStringTable.StringCache[10] ?? LazyStringTable.LoadString(10, 38, 6);
		}

		public static string GetString11()
		{
			return LazyStringTable.StringCache[11] ?? LazyStringTable.LoadString(11, 44, 6);
		}

		public static string GetString12()
		{
			return LazyStringTable.StringCache[12] ?? LazyStringTable.LoadString(12, 50, 6);
		}

		/// <summary>
		/// GetString13 to GetString18 read 5 bytes each at 56, 61, 66, 71, 76 and 81. The last of
		/// them ends at 81 + 5 = 86, the offset GetString19 uses.
		/// </summary>
		public static string GetString13()
		{
			return LazyStringTable.StringCache[13] ?? LazyStringTable.LoadString(13, 56, 5);
		}

		public static string GetString14()
		{
			return LazyStringTable.StringCache[14] ?? LazyStringTable.LoadString(14, 61, 5);
		}

		public static string GetString15()
		{
			return LazyStringTable.StringCache[15] ?? LazyStringTable.LoadString(15, 66, 5);
		}

		public static string GetString16()
		{
			return LazyStringTable.StringCache[16] ?? LazyStringTable.LoadString(16, 71, 5);
		}

		public static string GetString17()
		{
			return LazyStringTable.StringCache[17] ?? LazyStringTable.LoadString(17, 76, 5);
		}

		public static string GetString18()
		{
			return LazyStringTable.StringCache[18] ?? LazyStringTable.LoadString(18, 81, 5);
		}

		/// <summary>
		/// Reads 3 bytes at 86, and 86 + 3 = 89 is the offset of GetString20, which takes 9 bytes
		/// up to 97.
		/// </summary>
		public static string GetString19()
		{
			return LazyStringTable.StringCache[19] ?? LazyStringTable.LoadString(19, 86, 3);
		}

		public static string GetString20()
		{
			return LazyStringTable.StringCache[20] ?? LazyStringTable.LoadString(20, 89, 9);
		}

		public static string GetString21()
		{
			return LazyStringTable.StringCache[21] ?? LazyStringTable.LoadString(21, 98, 8);
		}

		/// <summary>
		/// A one-byte slice at 106. A single byte decodes to a single char only if it is below
		/// 0x80; a multi-byte lead or continuation byte standing alone becomes U+FFFD.
		/// </summary>
		public static string GetString22()
		{
			return LazyStringTable.StringCache[22] ?? LazyStringTable.LoadString(22, 106, 1);
		}

		public static string GetString23()
		{
			return LazyStringTable.StringCache[23] ?? LazyStringTable.LoadString(23, 107, 15);
		}

		/// <summary>
		/// Reads 31 bytes at 122. GetString25 then takes 45 bytes from 153, and GetString26 takes
		/// 68 bytes from 198, so lengths in this stretch grow quickly while the offsets still
		/// chain: 122 + 31 = 153 and 153 + 45 = 198.
		/// </summary>
		public static string GetString24()
		{
			return LazyStringTable.StringCache[24] ?? LazyStringTable.LoadString(24, 122, 31);
		}

		public static string GetString25()
		{
			return LazyStringTable.StringCache[25] ?? LazyStringTable.LoadString(25, 153, 45);
		}

		/// <summary>
		/// Reads 68 bytes from 198 to 265. The result has at most 68 chars, and fewer when the
		/// slice contains multi-byte sequences.
		/// </summary>
		public static string GetString26()
		{
			return LazyStringTable.StringCache[26] ?? LazyStringTable.LoadString(26, 198, 68);
		}

		public static string GetString27()
		{
			return LazyStringTable.StringCache[27] ?? LazyStringTable.LoadString(27, 266, 6);
		}

		public static string GetString28()
		{
			return LazyStringTable.StringCache[28] ?? LazyStringTable.LoadString(28, 272, 4);
		}

		public static string GetString29()
		{
			return LazyStringTable.StringCache[29] ?? LazyStringTable.LoadString(29, 276, 13);
		}

		public static string GetString30()
		{
			return LazyStringTable.StringCache[30] ?? LazyStringTable.LoadString(30, 289, 6);
		}

		public static string GetString31()
		{
			return LazyStringTable.StringCache[31] ?? LazyStringTable.LoadString(31, 295, 13);
		}

		/// <summary>
		/// GetString32 to GetString35 are another run of 4-byte slices, at 308, 312, 316 and 320,
		/// ending at 324.
		/// </summary>
		public static string GetString32()
		{
			return LazyStringTable.StringCache[32] ?? LazyStringTable.LoadString(32, 308, 4);
		}

		public static string GetString33()
		{
			return LazyStringTable.StringCache[33] ?? LazyStringTable.LoadString(33, 312, 4);
		}

		public static string GetString34()
		{
			return LazyStringTable.StringCache[34] ?? LazyStringTable.LoadString(34, 316, 4);
		}

		public static string GetString35()
		{
			return LazyStringTable.StringCache[35] ?? LazyStringTable.LoadString(35, 320, 4);
		}

		public static string GetString36()
		{
			return LazyStringTable.StringCache[36] ?? LazyStringTable.LoadString(36, 324, 5);
		}

		public static string GetString37()
		{
			return LazyStringTable.StringCache[37] ?? LazyStringTable.LoadString(37, 329, 7);
		}

		public static string GetString38()
		{
			return LazyStringTable.StringCache[38] ?? LazyStringTable.LoadString(38, 336, 8);
		}

		public static string GetString39()
		{
			return LazyStringTable.StringCache[39] ?? LazyStringTable.LoadString(39, 344, 6);
		}

		public static string GetString40()
		{
			return LazyStringTable.StringCache[40] ?? LazyStringTable.LoadString(40, 350, 9);
		}

		/// <summary>
		/// Reads 50 bytes at 359, and 359 + 50 = 409 is where GetString42 starts. GetString42 then
		/// takes 60 bytes, up to byte 468.
		/// </summary>
		public static string GetString41()
		{
			return LazyStringTable.StringCache[41] ?? LazyStringTable.LoadString(41, 359, 50);
		}

		public static string GetString42()
		{
			return LazyStringTable.StringCache[42] ?? LazyStringTable.LoadString(42, 409, 60);
		}

		public static string GetString43()
		{
			return LazyStringTable.StringCache[43] ?? LazyStringTable.LoadString(43, 469, 24);
		}

		public static string GetString44()
		{
			return LazyStringTable.StringCache[44] ?? LazyStringTable.LoadString(44, 493, 27);
		}

		public static string GetString45()
		{
			return LazyStringTable.StringCache[45] ?? LazyStringTable.LoadString(45, 520, 43);
		}

		public static string GetString46()
		{
			return LazyStringTable.StringCache[46] ?? LazyStringTable.LoadString(46, 563, 23);
		}

		/// <summary>
		/// Reads 46 bytes at 586. GetString48 continues at 586 + 46 = 632 with 26 bytes, and
		/// GetString49 at 658 with 20.
		/// </summary>
		public static string GetString47()
		{
			return LazyStringTable.StringCache[47] ?? LazyStringTable.LoadString(47, 586, 46);
		}

		public static string GetString48()
		{
			return LazyStringTable.StringCache[48] ?? LazyStringTable.LoadString(48, 632, 26);
		}

		public static string GetString49()
		{
			return LazyStringTable.StringCache[49] ?? LazyStringTable.LoadString(49, 658, 20);
		}

		public static string GetString50()
		{
			return LazyStringTable.StringCache[50] ?? LazyStringTable.LoadString(50, 678, 13);
		}

		public static string GetString51()
		{
			return LazyStringTable.StringCache[51] ?? LazyStringTable.LoadString(51, 691, 10);
		}

		public static string GetString52()
		{
			return LazyStringTable.StringCache[52] ?? LazyStringTable.LoadString(52, 701, 4);
		}

		public static string GetString53()
		{
			return LazyStringTable.StringCache[53] ?? LazyStringTable.LoadString(53, 705, 8);
		}

		/// <summary>
		/// Reads 33 bytes from 713 to 745. GetString55 follows at 746 with 8 bytes.
		/// </summary>
		public static string GetString54()
		{
			return LazyStringTable.StringCache[54] ?? LazyStringTable.LoadString(54, 713, 33);
		}

		public static string GetString55()
		{
			return LazyStringTable.StringCache[55] ?? LazyStringTable.LoadString(55, 746, 8);
		}

		public static string GetString56()
		{
			return LazyStringTable.StringCache[56] ?? LazyStringTable.LoadString(56, 754, 6);
		}

		public static string GetString57()
		{
			return LazyStringTable.StringCache[57] ?? LazyStringTable.LoadString(57, 760, 17);
		}

		public static string GetString58()
		{
			return LazyStringTable.StringCache[58] ?? LazyStringTable.LoadString(58, 777, 19);
		}

		/// <summary>
		/// GetString59 to GetString61 read 33, 31 and 31 bytes at 796, 829 and 860, so this group
		/// ends at 891. There the short slices of GetString62 (3 bytes) and GetString63 (4 bytes at
		/// 894) begin.
		/// </summary>
		public static string GetString59()
		{
			return LazyStringTable.StringCache[59] ?? LazyStringTable.LoadString(59, 796, 33);
		}

		public static string GetString60()
		{
			return LazyStringTable.StringCache[60] ?? LazyStringTable.LoadString(60, 829, 31);
		}

		public static string GetString61()
		{
			return LazyStringTable.StringCache[61] ?? LazyStringTable.LoadString(61, 860, 31);
		}

		public static string GetString62()
		{
			return LazyStringTable.StringCache[62] ?? LazyStringTable.LoadString(62, 891, 3);
		}

		public static string GetString63()
		{
			return LazyStringTable.StringCache[63] ?? LazyStringTable.LoadString(63, 894, 4);
		}

		public static string GetString64()
		{
			return LazyStringTable.StringCache[64] ?? LazyStringTable.LoadString(64, 898, 27);
		}

		public static string GetString65()
		{
			return LazyStringTable.StringCache[65] ?? LazyStringTable.LoadString(65, 925, 4);
		}

		public static string GetString66()
		{
			return LazyStringTable.StringCache[66] ?? LazyStringTable.LoadString(66, 929, 32);
		}

		public static string GetString67()
		{
			return LazyStringTable.StringCache[67] ?? LazyStringTable.LoadString(67, 961, 7);
		}

		public static string GetString68()
		{
			return LazyStringTable.StringCache[68] ?? LazyStringTable.LoadString(68, 968, 4);
		}

		/// <summary>
		/// Reads 36 bytes at 972. The same 36-byte length comes back in GetString72, GetString73
		/// and the run from GetString122 to GetString133. Equal lengths say nothing about equal
		/// contents, so each slot still decodes its own range.
		/// </summary>
		public static string GetString69()
		{
			return LazyStringTable.StringCache[69] ?? LazyStringTable.LoadString(69, 972, 36);
		}

		/// <summary>
		/// Reads 16 bytes at 1008, ending at 1024. GetString71 starts there and takes 25 bytes, up
		/// to 1048.
		/// </summary>
		public static string GetString70()
		{
			return LazyStringTable.StringCache[70] ?? LazyStringTable.LoadString(70, 1008, 16);
		}

		public static string GetString71()
		{
			return LazyStringTable.StringCache[71] ?? LazyStringTable.LoadString(71, 1024, 25);
		}

		/// <summary>
		/// GetString72 and GetString73 read 36 bytes each, at 1049 and 1085. GetString74 starts at
		/// 1085 + 36 = 1121.
		/// </summary>
		public static string GetString72()
		{
			return LazyStringTable.StringCache[72] ?? LazyStringTable.LoadString(72, 1049, 36);
		}

		public static string GetString73()
		{
			return LazyStringTable.StringCache[73] ?? LazyStringTable.LoadString(73, 1085, 36);
		}

		public static string GetString74()
		{
			return LazyStringTable.StringCache[74] ?? LazyStringTable.LoadString(74, 1121, 20);
		}

		public static string GetString75()
		{
			return LazyStringTable.StringCache[75] ?? LazyStringTable.LoadString(75, 1141, 5);
		}

		/// <summary>
		/// GetString76 reads 2 bytes at 1146 and GetString77 reads 1 byte at 1148. Since 1146 + 2 =
		/// 1148 and 1148 + 1 = 1149, they chain straight into GetString78.
		/// </summary>
		public static string GetString76()
		{
			return LazyStringTable.StringCache[76] ?? LazyStringTable.LoadString(76, 1146, 2);
		}

		public static string GetString77()
		{
			return LazyStringTable.StringCache[77] ?? LazyStringTable.LoadString(77, 1148, 1);
		}

		public static string GetString78()
		{
			return LazyStringTable.StringCache[78] ?? LazyStringTable.LoadString(78, 1149, 7);
		}

		public static string GetString79()
		{
			return LazyStringTable.StringCache[79] ?? LazyStringTable.LoadString(79, 1156, 3);
		}

		/// <summary>
		/// Reads 11 bytes at 1159. GetString81 begins at 1159 + 11 = 1170.
		/// </summary>
		public static string GetString80()
		{
			return LazyStringTable.StringCache[80] ?? LazyStringTable.LoadString(80, 1159, 11);
		}

		public static string GetString81()
		{
			return LazyStringTable.StringCache[81] ?? LazyStringTable.LoadString(81, 1170, 7);
		}

		public static string GetString82()
		{
			return LazyStringTable.StringCache[82] ?? LazyStringTable.LoadString(82, 1177, 6);
		}

		public static string GetString83()
		{
			return LazyStringTable.StringCache[83] ?? LazyStringTable.LoadString(83, 1183, 16);
		}

		public static string GetString84()
		{
			return LazyStringTable.StringCache[84] ?? LazyStringTable.LoadString(84, 1199, 10);
		}

		public static string GetString85()
		{
			return LazyStringTable.StringCache[85] ?? LazyStringTable.LoadString(85, 1209, 8);
		}

		public static string GetString86()
		{
			return LazyStringTable.StringCache[86] ?? LazyStringTable.LoadString(86, 1217, 7);
		}

		public static string GetString87()
		{
			return LazyStringTable.StringCache[87] ?? LazyStringTable.LoadString(87, 1224, 4);
		}

		public static string GetString88()
		{
			return LazyStringTable.StringCache[88] ?? LazyStringTable.LoadString(88, 1228, 8);
		}

		public static string GetString89()
		{
			return LazyStringTable.StringCache[89] ?? LazyStringTable.LoadString(89, 1236, 9);
		}

		public static string GetString90()
		{
			return LazyStringTable.StringCache[90] ?? LazyStringTable.LoadString(90, 1245, 5);
		}

		/// <summary>
		/// Reads 102 bytes, from 1250 to 1351. GetString92 picks up at 1352.
		/// </summary>
		public static string GetString91()
		{
			return LazyStringTable.StringCache[91] ?? LazyStringTable.LoadString(91, 1250, 102);
		}

		public static string GetString92()
		{
			return LazyStringTable.StringCache[92] ?? LazyStringTable.LoadString(92, 1352, 9);
		}

		public static string GetString93()
		{
			return LazyStringTable.StringCache[93] ?? LazyStringTable.LoadString(93, 1361, 3);
		}

		public static string GetString94()
		{
			return LazyStringTable.StringCache[94] ?? LazyStringTable.LoadString(94, 1364, 10);
		}

		public static string GetString95()
		{
			return LazyStringTable.StringCache[95] ?? LazyStringTable.LoadString(95, 1374, 7);
		}

		/// <summary>
		/// Reads 27 bytes at 1381. GetString97 then takes 19 bytes from 1408, ending at 1427.
		/// </summary>
		public static string GetString96()
		{
			return LazyStringTable.StringCache[96] ?? LazyStringTable.LoadString(96, 1381, 27);
		}

		public static string GetString97()
		{
			return LazyStringTable.StringCache[97] ?? LazyStringTable.LoadString(97, 1408, 19);
		}

		public static string GetString98()
		{
			return LazyStringTable.StringCache[98] ?? LazyStringTable.LoadString(98, 1427, 7);
		}

		public static string GetString99()
		{
			return LazyStringTable.StringCache[99] ?? LazyStringTable.LoadString(99, 1434, 3);
		}

		public static string GetString100()
		{
			return LazyStringTable.StringCache[100] ?? LazyStringTable.LoadString(100, 1437, 14);
		}

		/// <summary>
		/// GetString101 to GetString105 are short slices of 2, 7, 2, 2 and 1 bytes at 1451, 1453,
		/// 1460, 1462 and 1464, ending at 1465.
		/// </summary>
		public static string GetString101()
		{
			return LazyStringTable.StringCache[101] ?? LazyStringTable.LoadString(101, 1451, 2);
		}

		public static string GetString102()
		{
			return LazyStringTable.StringCache[102] ?? LazyStringTable.LoadString(102, 1453, 7);
		}

		public static string GetString103()
		{
			return LazyStringTable.StringCache[103] ?? LazyStringTable.LoadString(103, 1460, 2);
		}

		public static string GetString104()
		{
			return LazyStringTable.StringCache[104] ?? LazyStringTable.LoadString(104, 1462, 2);
		}

		public static string GetString105()
		{
			return LazyStringTable.StringCache[105] ?? LazyStringTable.LoadString(105, 1464, 1);
		}

		public static string GetString106()
		{
			return LazyStringTable.StringCache[106] ?? LazyStringTable.LoadString(106, 1465, 14);
		}

		/// <summary>
		/// Reads 118 bytes, from 1479 to 1596, the longest slice in the table. 1479 + 118 = 1597 is
		/// the offset of GetString108.
		/// </summary>
		public static string GetString107()
		{
			return LazyStringTable.StringCache[107] ?? LazyStringTable.LoadString(107, 1479, 118);
		}

		public static string GetString108()
		{
			return LazyStringTable.StringCache[108] ?? LazyStringTable.LoadString(108, 1597, 2);
		}

		public static string GetString109()
		{
			return LazyStringTable.StringCache[109] ?? LazyStringTable.LoadString(109, 1599, 7);
		}

		public static string GetString110()
		{
			return LazyStringTable.StringCache[110] ?? LazyStringTable.LoadString(110, 1606, 8);
		}

		/// <summary>
		/// GetString111 and GetString112 read 21 bytes at 1614 and 30 bytes at 1635, ending at
		/// 1665. That is where the one-byte slice of GetString113 sits.
		/// </summary>
		public static string GetString111()
		{
			return LazyStringTable.StringCache[111] ?? LazyStringTable.LoadString(111, 1614, 21);
		}

		public static string GetString112()
		{
			return LazyStringTable.StringCache[112] ?? LazyStringTable.LoadString(112, 1635, 30);
		}

		public static string GetString113()
		{
			return LazyStringTable.StringCache[113] ?? LazyStringTable.LoadString(113, 1665, 1);
		}

		public static string GetString114()
		{
			return LazyStringTable.StringCache[114] ?? LazyStringTable.LoadString(114, 1666, 19);
		}

		/// <summary>
		/// Reads 46 bytes at 1685. GetString116 follows at 1731 with 24 bytes.
		/// </summary>
		public static string GetString115()
		{
			return LazyStringTable.StringCache[115] ?? LazyStringTable.LoadString(115, 1685, 46);
		}

		public static string GetString116()
		{
			return LazyStringTable.StringCache[116] ?? LazyStringTable.LoadString(116, 1731, 24);
		}

		public static string GetString117()
		{
			return LazyStringTable.StringCache[117] ?? LazyStringTable.LoadString(117, 1755, 2);
		}

		public static string GetString118()
		{
			return LazyStringTable.StringCache[118] ?? LazyStringTable.LoadString(118, 1757, 13);
		}

		public static string GetString119()
		{
			return LazyStringTable.StringCache[119] ?? LazyStringTable.LoadString(119, 1770, 33);
		}

		public static string GetString120()
		{
			return LazyStringTable.StringCache[120] ?? LazyStringTable.LoadString(120, 1803, 4);
		}

		public static string GetString121()
		{
			return LazyStringTable.StringCache[121] ?? LazyStringTable.LoadString(121, 1807, 7);
		}

		/// <summary>
		/// Starts twelve back-to-back 36-byte slices, GetString122 to GetString133, at offsets 1814
		/// + 36 × k for k from 0 to 11. For example, k = 11 gives 1814 + 396 = 2210.
		/// </summary>
		public static string GetString122()
		{
			return LazyStringTable.StringCache[122] ?? LazyStringTable.LoadString(122, 1814, 36);
		}

		public static string GetString123()
		{
			return LazyStringTable.StringCache[123] ?? LazyStringTable.LoadString(123, 1850, 36);
		}

		public static string GetString124()
		{
			return LazyStringTable.StringCache[124] ?? LazyStringTable.LoadString(124, 1886, 36);
		}

		public static string GetString125()
		{
			return LazyStringTable.StringCache[125] ?? LazyStringTable.LoadString(125, 1922, 36);
		}

		public static string GetString126()
		{
			return LazyStringTable.StringCache[126] ?? LazyStringTable.LoadString(126, 1958, 36);
		}

		public static string GetString127()
		{
			return LazyStringTable.StringCache[127] ?? LazyStringTable.LoadString(127, 1994, 36);
		}

		public static string GetString128()
		{
			return LazyStringTable.StringCache[128] ?? LazyStringTable.LoadString(128, 2030, 36);
		}

		public static string GetString129()
		{
			return LazyStringTable.StringCache[129] ?? LazyStringTable.LoadString(129, 2066, 36);
		}

		public static string GetString130()
		{
			return LazyStringTable.StringCache[130] ?? LazyStringTable.LoadString(130, 2102, 36);
		}

		public static string GetString131()
		{
			return LazyStringTable.StringCache[131] ?? LazyStringTable.LoadString(131, 2138, 36);
		}

		public static string GetString132()
		{
			return LazyStringTable.StringCache[132] ?? LazyStringTable.LoadString(132, 2174, 36);
		}

		/// <summary>
		/// The last slice of the 36-byte run, at 2210. 2210 + 36 = 2246 is where GetString134
		/// begins with 14 bytes.
		/// </summary>
		public static string GetString133()
		{
			return LazyStringTable.StringCache[133] ?? LazyStringTable.LoadString(133, 2210, 36);
		}

		public static string GetString134()
		{
			return LazyStringTable.StringCache[134] ?? LazyStringTable.LoadString(134, 2246, 14);
		}

		public static string GetString135()
		{
			return LazyStringTable.StringCache[135] ?? LazyStringTable.LoadString(135, 2260, 7);
		}

		public static string GetString136()
		{
			return LazyStringTable.StringCache[136] ?? LazyStringTable.LoadString(136, 2267, 10);
		}

		public static string GetString137()
		{
			return LazyStringTable.StringCache[137] ?? LazyStringTable.LoadString(137, 2277, 17);
		}

		public static string GetString138()
		{
			return LazyStringTable.StringCache[138] ?? LazyStringTable.LoadString(138, 2294, 15);
		}

		public static string GetString139()
		{
			return LazyStringTable.StringCache[139] ?? LazyStringTable.LoadString(139, 2309, 8);
		}

		/// <summary>
		/// Reads 23 bytes at 2317. GetString141 and GetString142 then take 5 bytes each at 2340 and
		/// 2345.
		/// </summary>
		public static string GetString140()
		{
			return LazyStringTable.StringCache[140] ?? LazyStringTable.LoadString(140, 2317, 23);
		}

		public static string GetString141()
		{
			return LazyStringTable.StringCache[141] ?? LazyStringTable.LoadString(141, 2340, 5);
		}

		public static string GetString142()
		{
			return LazyStringTable.StringCache[142] ?? LazyStringTable.LoadString(142, 2345, 5);
		}

		public static string GetString143()
		{
			return LazyStringTable.StringCache[143] ?? LazyStringTable.LoadString(143, 2350, 27);
		}

		public static string GetString144()
		{
			return LazyStringTable.StringCache[144] ?? LazyStringTable.LoadString(144, 2377, 12);
		}

		public static string GetString145()
		{
			return LazyStringTable.StringCache[145] ?? LazyStringTable.LoadString(145, 2389, 26);
		}

		public static string GetString146()
		{
			return LazyStringTable.StringCache[146] ?? LazyStringTable.LoadString(146, 2415, 17);
		}

		/// <summary>
		/// Reads 37 bytes at 2432, ending at 2468. GetString148 starts at 2469.
		/// </summary>
		public static string GetString147()
		{
			return LazyStringTable.StringCache[147] ?? LazyStringTable.LoadString(147, 2432, 37);
		}

		public static string GetString148()
		{
			return LazyStringTable.StringCache[148] ?? LazyStringTable.LoadString(148, 2469, 10);
		}

		public static string GetString149()
		{
			return LazyStringTable.StringCache[149] ?? LazyStringTable.LoadString(149, 2479, 27);
		}

		public static string GetString150()
		{
			return LazyStringTable.StringCache[150] ?? LazyStringTable.LoadString(150, 2506, 7);
		}

		public static string GetString151()
		{
			return LazyStringTable.StringCache[151] ?? LazyStringTable.LoadString(151, 2513, 29);
		}

		public static string GetString152()
		{
			return LazyStringTable.StringCache[152] ?? LazyStringTable.LoadString(152, 2542, 17);
		}

		/// <summary>
		/// Reads 30 bytes at 2559, and 2559 + 30 = 2589 is the offset of GetString154, which takes
		/// 4 bytes.
		/// </summary>
		public static string GetString153()
		{
			return LazyStringTable.StringCache[153] ?? LazyStringTable.LoadString(153, 2559, 30);
		}

		public static string GetString154()
		{
			return LazyStringTable.StringCache[154] ?? LazyStringTable.LoadString(154, 2589, 4);
		}

		public static string GetString155()
		{
			return LazyStringTable.StringCache[155] ?? LazyStringTable.LoadString(155, 2593, 28);
		}

		public static string GetString156()
		{
			return LazyStringTable.StringCache[156] ?? LazyStringTable.LoadString(156, 2621, 10);
		}

		public static string GetString157()
		{
			return LazyStringTable.StringCache[157] ?? LazyStringTable.LoadString(157, 2631, 29);
		}

		public static string GetString158()
		{
			return LazyStringTable.StringCache[158] ?? LazyStringTable.LoadString(158, 2660, 12);
		}

		public static string GetString159()
		{
			return LazyStringTable.StringCache[159] ?? LazyStringTable.LoadString(159, 2672, 6);
		}

		public static string GetString160()
		{
			return LazyStringTable.StringCache[160] ?? LazyStringTable.LoadString(160, 2678, 25);
		}

		public static string GetString161()
		{
			return LazyStringTable.StringCache[161] ?? LazyStringTable.LoadString(161, 2703, 7);
		}

		public static string GetString162()
		{
			return LazyStringTable.StringCache[162] ?? LazyStringTable.LoadString(162, 2710, 10);
		}

		public static string GetString163()
		{
			return LazyStringTable.StringCache[163] ?? LazyStringTable.LoadString(163, 2720, 17);
		}

		/// <summary>
		/// Reads 64 bytes at 2737. It is directly followed by GetString165, which takes 44 bytes at
		/// 2737 + 64 = 2801.
		/// </summary>
		public static string GetString164()
		{
			return LazyStringTable.StringCache[164] ?? LazyStringTable.LoadString(164, 2737, 64);
		}

		public static string GetString165()
		{
			return LazyStringTable.StringCache[165] ?? LazyStringTable.LoadString(165, 2801, 44);
		}

		public static string GetString166()
		{
			return LazyStringTable.StringCache[166] ?? LazyStringTable.LoadString(166, 2845, 13);
		}

		public static string GetString167()
		{
			return LazyStringTable.StringCache[167] ?? LazyStringTable.LoadString(167, 2858, 7);
		}

		public static string GetString168()
		{
			return LazyStringTable.StringCache[168] ?? LazyStringTable.LoadString(168, 2865, 10);
		}

		public static string GetString169()
		{
			return LazyStringTable.StringCache[169] ?? LazyStringTable.LoadString(169, 2875, 5);
		}

		/// <summary>
		/// Reads 34 bytes at 2880. GetString171 continues at 2914 with 22 bytes, and GetString172
		/// at 2936 with 11.
		/// </summary>
		public static string GetString170()
		{
			return LazyStringTable.StringCache[170] ?? LazyStringTable.LoadString(170, 2880, 34);
		}

		public static string GetString171()
		{
			return LazyStringTable.StringCache[171] ?? LazyStringTable.LoadString(171, 2914, 22);
		}

		public static string GetString172()
		{
			return LazyStringTable.StringCache[172] ?? LazyStringTable.LoadString(172, 2936, 11);
		}

		/// <summary>
		/// Reads 65 bytes, from 2947 to 3011. GetString174 starts at 3012.
		/// </summary>
		public static string GetString173()
		{
			return LazyStringTable.StringCache[173] ?? LazyStringTable.LoadString(173, 2947, 65);
		}

		public static string GetString174()
		{
			return LazyStringTable.StringCache[174] ?? LazyStringTable.LoadString(174, 3012, 39);
		}

		public static string GetString175()
		{
			return LazyStringTable.StringCache[175] ?? LazyStringTable.LoadString(175, 3051, 14);
		}

		public static string GetString176()
		{
			return LazyStringTable.StringCache[176] ?? LazyStringTable.LoadString(176, 3065, 30);
		}

		public static string GetString177()
		{
			return LazyStringTable.StringCache[177] ?? LazyStringTable.LoadString(177, 3095, 4);
		}

		/// <summary>
		/// Reads 45 bytes at 3099, ending at 3143. This leaves 3144 for the one-byte slice of
		/// GetString179.
		/// </summary>
		public static string GetString178()
		{
			return LazyStringTable.StringCache[178] ?? LazyStringTable.LoadString(178, 3099, 45);
		}

		public static string GetString179()
		{
			return LazyStringTable.StringCache[179] ?? LazyStringTable.LoadString(179, 3144, 1);
		}

		public static string GetString180()
		{
			return LazyStringTable.StringCache[180] ?? LazyStringTable.LoadString(180, 3145, 8);
		}

		public static string GetString181()
		{
			return LazyStringTable.StringCache[181] ?? LazyStringTable.LoadString(181, 3153, 17);
		}

		public static string GetString182()
		{
			return LazyStringTable.StringCache[182] ?? LazyStringTable.LoadString(182, 3170, 20);
		}

		public static string GetString183()
		{
			return LazyStringTable.StringCache[183] ?? LazyStringTable.LoadString(183, 3190, 16);
		}

		public static string GetString184()
		{
			return LazyStringTable.StringCache[184] ?? LazyStringTable.LoadString(184, 3206, 8);
		}

		/// <summary>
		/// A one-byte slice at 3214. GetString186 follows with 3 bytes at 3215.
		/// </summary>
		public static string GetString185()
		{
			return LazyStringTable.StringCache[185] ?? LazyStringTable.LoadString(185, 3214, 1);
		}

		public static string GetString186()
		{
			return LazyStringTable.StringCache[186] ?? LazyStringTable.LoadString(186, 3215, 3);
		}

		/// <summary>
		/// GetString187 to GetString195 alternate 8-byte slices with shorter ones: 8, 4, 8, 5, 8,
		/// 6, 8, 4 and 8 bytes at 3218, 3226, 3230, 3238, 3243, 3251, 3257, 3265 and 3269, ending
		/// at 3277.
		/// </summary>
		public static string GetString187()
		{
			return LazyStringTable.StringCache[187] ?? LazyStringTable.LoadString(187, 3218, 8);
		}

		public static string GetString188()
		{
			return LazyStringTable.StringCache[188] ?? LazyStringTable.LoadString(188, 3226, 4);
		}

		public static string GetString189()
		{
			return LazyStringTable.StringCache[189] ?? LazyStringTable.LoadString(189, 3230, 8);
		}

		public static string GetString190()
		{
			return LazyStringTable.StringCache[190] ?? LazyStringTable.LoadString(190, 3238, 5);
		}

		public static string GetString191()
		{
			return LazyStringTable.StringCache[191] ?? LazyStringTable.LoadString(191, 3243, 8);
		}

		public static string GetString192()
		{
			return LazyStringTable.StringCache[192] ?? LazyStringTable.LoadString(192, 3251, 6);
		}

		public static string GetString193()
		{
			return LazyStringTable.StringCache[193] ?? LazyStringTable.LoadString(193, 3257, 8);
		}

		public static string GetString194()
		{
			return LazyStringTable.StringCache[194] ?? LazyStringTable.LoadString(194, 3265, 4);
		}

		public static string GetString195()
		{
			return LazyStringTable.StringCache[195] ?? LazyStringTable.LoadString(195, 3269, 8);
		}

		public static string GetString196()
		{
			return LazyStringTable.StringCache[196] ?? LazyStringTable.LoadString(196, 3277, 5);
		}

		public static string GetString197()
		{
			return LazyStringTable.StringCache[197] ?? LazyStringTable.LoadString(197, 3282, 23);
		}

		public static string GetString198()
		{
			return LazyStringTable.StringCache[198] ?? LazyStringTable.LoadString(198, 3305, 8);
		}

		public static string GetString199()
		{
			return LazyStringTable.StringCache[199] ?? LazyStringTable.LoadString(199, 3313, 6);
		}

		public static string GetString200()
		{
			return LazyStringTable.StringCache[200] ?? LazyStringTable.LoadString(200, 3319, 4);
		}

		public static string GetString201()
		{
			return LazyStringTable.StringCache[201] ?? LazyStringTable.LoadString(201, 3323, 6);
		}

		public static string GetString202()
		{
			return LazyStringTable.StringCache[202] ?? LazyStringTable.LoadString(202, 3329, 4);
		}

		/// <summary>
		/// Reads 18 bytes at 3333. GetString204 begins at 3351.
		/// </summary>
		public static string GetString203()
		{
			return LazyStringTable.StringCache[203] ?? LazyStringTable.LoadString(203, 3333, 18);
		}

		public static string GetString204()
		{
			return LazyStringTable.StringCache[204] ?? LazyStringTable.LoadString(204, 3351, 11);
		}

		public static string GetString205()
		{
			return LazyStringTable.StringCache[205] ?? LazyStringTable.LoadString(205, 3362, 8);
		}

		public static string GetString206()
		{
			return LazyStringTable.StringCache[206] ?? LazyStringTable.LoadString(206, 3370, 4);
		}

		/// <summary>
		/// A one-byte slice at 3374. GetString208 continues at 3375 with 4 bytes.
		/// </summary>
		public static string GetString207()
		{
			return LazyStringTable.StringCache[207] ?? LazyStringTable.LoadString(207, 3374, 1);
		}

		public static string GetString208()
		{
			return LazyStringTable.StringCache[208] ?? LazyStringTable.LoadString(208, 3375, 4);
		}

		public static string GetString209()
		{
			return LazyStringTable.StringCache[209] ?? LazyStringTable.LoadString(209, 3379, 14);
		}

		public static string GetString210()
		{
			return LazyStringTable.StringCache[210] ?? LazyStringTable.LoadString(210, 3393, 7);
		}

		public static string GetString211()
		{
			return LazyStringTable.StringCache[211] ?? LazyStringTable.LoadString(211, 3400, 27);
		}

		public static string GetString212()
		{
			return LazyStringTable.StringCache[212] ?? LazyStringTable.LoadString(212, 3427, 19);
		}

		public static string GetString213()
		{
			return LazyStringTable.StringCache[213] ?? LazyStringTable.LoadString(213, 3446, 5);
		}

		/// <summary>
		/// Reads 53 bytes, from 3451 to 3503. GetString215 starts at 3504.
		/// </summary>
		public static string GetString214()
		{
			return LazyStringTable.StringCache[214] ?? LazyStringTable.LoadString(214, 3451, 53);
		}

		public static string GetString215()
		{
			return LazyStringTable.StringCache[215] ?? LazyStringTable.LoadString(215, 3504, 17);
		}

		public static string GetString216()
		{
			return LazyStringTable.StringCache[216] ?? LazyStringTable.LoadString(216, 3521, 14);
		}

		public static string GetString217()
		{
			return LazyStringTable.StringCache[217] ?? LazyStringTable.LoadString(217, 3535, 22);
		}

		public static string GetString218()
		{
			return LazyStringTable.StringCache[218] ?? LazyStringTable.LoadString(218, 3557, 25);
		}

		public static string GetString219()
		{
			return LazyStringTable.StringCache[219] ?? LazyStringTable.LoadString(219, 3582, 4);
		}

		/// <summary>
		/// Reads 2 bytes at 3586. GetString221 to GetString223 follow with 4 bytes each at 3588,
		/// 3592 and 3596.
		/// </summary>
		public static string GetString220()
		{
			return LazyStringTable.StringCache[220] ?? LazyStringTable.LoadString(220, 3586, 2);
		}

		public static string GetString221()
		{
			return LazyStringTable.StringCache[221] ?? LazyStringTable.LoadString(221, 3588, 4);
		}

		public static string GetString222()
		{
			return LazyStringTable.StringCache[222] ?? LazyStringTable.LoadString(222, 3592, 4);
		}

		public static string GetString223()
		{
			return LazyStringTable.StringCache[223] ?? LazyStringTable.LoadString(223, 3596, 4);
		}

		public static string GetString224()
		{
			return LazyStringTable.StringCache[224] ?? LazyStringTable.LoadString(224, 3600, 5);
		}

		public static string GetString225()
		{
			return LazyStringTable.StringCache[225] ?? LazyStringTable.LoadString(225, 3605, 7);
		}

		public static string GetString226()
		{
			return LazyStringTable.StringCache[226] ?? LazyStringTable.LoadString(226, 3612, 23);
		}

		/// <summary>
		/// GetString227 and GetString228 read 2 bytes each at 3635 and 3637. GetString229 starts at
		/// 3639.
		/// </summary>
		public static string GetString227()
		{
			return LazyStringTable.StringCache[227] ?? LazyStringTable.LoadString(227, 3635, 2);
		}

		public static string GetString228()
		{
			return LazyStringTable.StringCache[228] ?? LazyStringTable.LoadString(228, 3637, 2);
		}

		public static string GetString229()
		{
			return LazyStringTable.StringCache[229] ?? LazyStringTable.LoadString(229, 3639, 4);
		}

		public static string GetString230()
		{
			return LazyStringTable.StringCache[230] ?? LazyStringTable.LoadString(230, 3643, 8);
		}

		/// <summary>
		/// GetString231 to GetString233 read 37, 30 and 36 bytes at 3651, 3688 and 3718, ending at
		/// 3754.
		/// </summary>
		public static string GetString231()
		{
			return LazyStringTable.StringCache[231] ?? LazyStringTable.LoadString(231, 3651, 37);
		}

		public static string GetString232()
		{
			return LazyStringTable.StringCache[232] ?? LazyStringTable.LoadString(232, 3688, 30);
		}

		public static string GetString233()
		{
			return LazyStringTable.StringCache[233] ?? LazyStringTable.LoadString(233, 3718, 36);
		}

		/// <summary>
		/// Reads 76 bytes, from 3754 to 3829. GetString235 begins at 3830.
		/// </summary>
		public static string GetString234()
		{
			return LazyStringTable.StringCache[234] ?? LazyStringTable.LoadString(234, 3754, 76);
		}

		public static string GetString235()
		{
			return LazyStringTable.StringCache[235] ?? LazyStringTable.LoadString(235, 3830, 29);
		}

		/// <summary>
		/// Reads 69 bytes at 3859. GetString240 has the same length, at 4036; each still reads its
		/// own range.
		/// </summary>
		public static string GetString236()
		{
			return LazyStringTable.StringCache[236] ?? LazyStringTable.LoadString(236, 3859, 69);
		}

		public static string GetString237()
		{
			return LazyStringTable.StringCache[237] ?? LazyStringTable.LoadString(237, 3928, 35);
		}

		public static string GetString238()
		{
			return LazyStringTable.StringCache[238] ?? LazyStringTable.LoadString(238, 3963, 28);
		}

		public static string GetString239()
		{
			return LazyStringTable.StringCache[239] ?? LazyStringTable.LoadString(239, 3991, 45);
		}

		public static string GetString240()
		{
			return LazyStringTable.StringCache[240] ?? LazyStringTable.LoadString(240, 4036, 69);
		}

		public static string GetString241()
		{
			return LazyStringTable.StringCache[241] ?? LazyStringTable.LoadString(241, 4105, 38);
		}

		public static string GetString242()
		{
			return LazyStringTable.StringCache[242] ?? LazyStringTable.LoadString(242, 4143, 13);
		}

		public static string GetString243()
		{
			return LazyStringTable.StringCache[243] ?? LazyStringTable.LoadString(243, 4156, 32);
		}

		public static string GetString244()
		{
			return LazyStringTable.StringCache[244] ?? LazyStringTable.LoadString(244, 4188, 17);
		}

		public static string GetString245()
		{
			return LazyStringTable.StringCache[245] ?? LazyStringTable.LoadString(245, 4205, 18);
		}

		/// <summary>
		/// Reads 62 bytes at 4223, ending at 4284. GetString247 starts at 4285.
		/// </summary>
		public static string GetString246()
		{
			return LazyStringTable.StringCache[246] ?? LazyStringTable.LoadString(246, 4223, 62);
		}

		public static string GetString247()
		{
			return LazyStringTable.StringCache[247] ?? LazyStringTable.LoadString(247, 4285, 37);
		}

		public static string GetString248()
		{
			return LazyStringTable.StringCache[248] ?? LazyStringTable.LoadString(248, 4322, 3);
		}

		/// <summary>
		/// Reads 66 bytes at 4325, ending at 4390. GetString250 starts at 4391.
		/// </summary>
		public static string GetString249()
		{
			return LazyStringTable.StringCache[249] ?? LazyStringTable.LoadString(249, 4325, 66);
		}

		public static string GetString250()
		{
			return LazyStringTable.StringCache[250] ?? LazyStringTable.LoadString(250, 4391, 38);
		}

		public static string GetString251()
		{
			return LazyStringTable.StringCache[251] ?? LazyStringTable.LoadString(251, 4429, 50);
		}

		public static string GetString252()
		{
			return LazyStringTable.StringCache[252] ?? LazyStringTable.LoadString(252, 4479, 38);
		}

		public static string GetString253()
		{
			return LazyStringTable.StringCache[253] ?? LazyStringTable.LoadString(253, 4517, 4);
		}

		public static string GetString254()
		{
			return LazyStringTable.StringCache[254] ?? LazyStringTable.LoadString(254, 4521, 35);
		}

		public static string GetString255()
		{
			return LazyStringTable.StringCache[255] ?? LazyStringTable.LoadString(255, 4556, 23);
		}

		/// <summary>
		/// Reads 55 bytes at 4579. 4579 + 55 = 4634 is where GetString257 takes 30 bytes.
		/// </summary>
		public static string GetString256()
		{
			return LazyStringTable.StringCache[256] ?? LazyStringTable.LoadString(256, 4579, 55);
		}

		public static string GetString257()
		{
			return LazyStringTable.StringCache[257] ?? LazyStringTable.LoadString(257, 4634, 30);
		}

		public static string GetString258()
		{
			return LazyStringTable.StringCache[258] ?? LazyStringTable.LoadString(258, 4664, 4);
		}

		public static string GetString259()
		{
			return LazyStringTable.StringCache[259] ?? LazyStringTable.LoadString(259, 4668, 37);
		}

		public static string GetString260()
		{
			return LazyStringTable.StringCache[260] ?? LazyStringTable.LoadString(260, 4705, 42);
		}

		/// <summary>
		/// Reads 88 bytes, from 4747 to 4834. GetString262 then takes 45 bytes up to 4879.
		/// </summary>
		public static string GetString261()
		{
			return LazyStringTable.StringCache[261] ?? LazyStringTable.LoadString(261, 4747, 88);
		}

		public static string GetString262()
		{
			return LazyStringTable.StringCache[262] ?? LazyStringTable.LoadString(262, 4835, 45);
		}

		public static string GetString263()
		{
			return LazyStringTable.StringCache[263] ?? LazyStringTable.LoadString(263, 4880, 3);
		}

		public static string GetString264()
		{
			return LazyStringTable.StringCache[264] ?? LazyStringTable.LoadString(264, 4883, 41);
		}

		public static string GetString265()
		{
			return LazyStringTable.StringCache[265] ?? LazyStringTable.LoadString(265, 4924, 38);
		}

		public static string GetString266()
		{
			return LazyStringTable.StringCache[266] ?? LazyStringTable.LoadString(266, 4962, 54);
		}

		public static string GetString267()
		{
			return LazyStringTable.StringCache[267] ?? LazyStringTable.LoadString(267, 5016, 39);
		}

		public static string GetString268()
		{
			return LazyStringTable.StringCache[268] ?? LazyStringTable.LoadString(268, 5055, 3);
		}

		/// <summary>
		/// Reads 61 bytes at 5058. GetString270 begins at 5119.
		/// </summary>
		public static string GetString269()
		{
			return LazyStringTable.StringCache[269] ?? LazyStringTable.LoadString(269, 5058, 61);
		}

		public static string GetString270()
		{
			return LazyStringTable.StringCache[270] ?? LazyStringTable.LoadString(270, 5119, 44);
		}

		public static string GetString271()
		{
			return LazyStringTable.StringCache[271] ?? LazyStringTable.LoadString(271, 5163, 4);
		}

		/// <summary>
		/// GetString272 and GetString275 both read 54 bytes, at 5167 and 5264. Each is followed by
		/// a 36-byte slice, at 5221 and 5318.
		/// </summary>
		public static string GetString272()
		{
			return LazyStringTable.StringCache[272] ?? LazyStringTable.LoadString(272, 5167, 54);
		}

		public static string GetString273()
		{
			return LazyStringTable.StringCache[273] ?? LazyStringTable.LoadString(273, 5221, 36);
		}

		public static string GetString274()
		{
			return LazyStringTable.StringCache[274] ?? LazyStringTable.LoadString(274, 5257, 7);
		}

		public static string GetString275()
		{
			return LazyStringTable.StringCache[275] ?? LazyStringTable.LoadString(275, 5264, 54);
		}

		public static string GetString276()
		{
			return LazyStringTable.StringCache[276] ?? LazyStringTable.LoadString(276, 5318, 36);
		}

		public static string GetString277()
		{
			return LazyStringTable.StringCache[277] ?? LazyStringTable.LoadString(277, 5354, 4);
		}

		/// <summary>
		/// Reads 56 bytes at 5358. GetString279 follows at 5414 with 45 bytes, ending at 5458.
		/// </summary>
		public static string GetString278()
		{
			return LazyStringTable.StringCache[278] ?? LazyStringTable.LoadString(278, 5358, 56);
		}

		public static string GetString279()
		{
			return LazyStringTable.StringCache[279] ?? LazyStringTable.LoadString(279, 5414, 45);
		}

		/// <summary>
		/// Reads 115 bytes, from 5459 to 5573. It ties GetString346 for the second-longest slice.
		/// </summary>
		public static string GetString280()
		{
			return LazyStringTable.StringCache[280] ?? LazyStringTable.LoadString(280, 5459, 115);
		}

		/// <summary>
		/// Reads 58 bytes at 5574. GetString282 continues at 5632.
		/// </summary>
		public static string GetString281()
		{
			return LazyStringTable.StringCache[281] ?? LazyStringTable.LoadString(281, 5574, 58);
		}

		public static string GetString282()
		{
			return LazyStringTable.StringCache[282] ?? LazyStringTable.LoadString(282, 5632, 30);
		}

		public static string GetString283()
		{
			return LazyStringTable.StringCache[283] ?? LazyStringTable.LoadString(283, 5662, 18);
		}

		public static string GetString284()
		{
			return LazyStringTable.StringCache[284] ?? LazyStringTable.LoadString(284, 5680, 29);
		}

		public static string GetString285()
		{
			return LazyStringTable.StringCache[285] ?? LazyStringTable.LoadString(285, 5709, 6);
		}

		public static string GetString286()
		{
			return LazyStringTable.StringCache[286] ?? LazyStringTable.LoadString(286, 5715, 4);
		}

		public static string GetString287()
		{
			return LazyStringTable.StringCache[287] ?? LazyStringTable.LoadString(287, 5719, 7);
		}

		public static string GetString288()
		{
			return LazyStringTable.StringCache[288] ?? LazyStringTable.LoadString(288, 5726, 5);
		}

		public static string GetString289()
		{
			return LazyStringTable.StringCache[289] ?? LazyStringTable.LoadString(289, 5731, 5);
		}

		public static string GetString290()
		{
			return LazyStringTable.StringCache[290] ?? LazyStringTable.LoadString(290, 5736, 6);
		}

		public static string GetString291()
		{
			return LazyStringTable.StringCache[291] ?? LazyStringTable.LoadString(291, 5742, 10);
		}

		public static string GetString292()
		{
			return LazyStringTable.StringCache[292] ?? LazyStringTable.LoadString(292, 5752, 6);
		}

		public static string GetString293()
		{
			return LazyStringTable.StringCache[293] ?? LazyStringTable.LoadString(293, 5758, 8);
		}

		public static string GetString294()
		{
			return LazyStringTable.StringCache[294] ?? LazyStringTable.LoadString(294, 5766, 10);
		}

		public static string GetString295()
		{
			return LazyStringTable.StringCache[295] ?? LazyStringTable.LoadString(295, 5776, 11);
		}

		public static string GetString296()
		{
			return LazyStringTable.StringCache[296] ?? LazyStringTable.LoadString(296, 5787, 9);
		}

		public static string GetString297()
		{
			return LazyStringTable.StringCache[297] ?? LazyStringTable.LoadString(297, 5796, 16);
		}

		public static string GetString298()
		{
			return LazyStringTable.StringCache[298] ?? LazyStringTable.LoadString(298, 5812, 10);
		}

		/// <summary>
		/// Reads 26 bytes at 5822, ending at 5847. From here to GetString307 the slices are 5 bytes
		/// or fewer.
		/// </summary>
		public static string GetString299()
		{
			return LazyStringTable.StringCache[299] ?? LazyStringTable.LoadString(299, 5822, 26);
		}

		public static string GetString300()
		{
			return LazyStringTable.StringCache[300] ?? LazyStringTable.LoadString(300, 5848, 3);
		}

		public static string GetString301()
		{
			return LazyStringTable.StringCache[301] ?? LazyStringTable.LoadString(301, 5851, 4);
		}

		public static string GetString302()
		{
			return LazyStringTable.StringCache[302] ?? LazyStringTable.LoadString(302, 5855, 5);
		}

		public static string GetString303()
		{
			return LazyStringTable.StringCache[303] ?? LazyStringTable.LoadString(303, 5860, 3);
		}

		public static string GetString304()
		{
			return LazyStringTable.StringCache[304] ?? LazyStringTable.LoadString(304, 5863, 4);
		}

		public static string GetString305()
		{
			return LazyStringTable.StringCache[305] ?? LazyStringTable.LoadString(305, 5867, 5);
		}

		public static string GetString306()
		{
			return LazyStringTable.StringCache[306] ?? LazyStringTable.LoadString(306, 5872, 3);
		}

		/// <summary>
		/// A one-byte slice at 5875. GetString308 starts at 5876 with 11 bytes.
		/// </summary>
		public static string GetString307()
		{
			return LazyStringTable.StringCache[307] ?? LazyStringTable.LoadString(307, 5875, 1);
		}

		public static string GetString308()
		{
			return LazyStringTable.StringCache[308] ?? LazyStringTable.LoadString(308, 5876, 11);
		}

		public static string GetString309()
		{
			return LazyStringTable.StringCache[309] ?? LazyStringTable.LoadString(309, 5887, 9);
		}

		public static string GetString310()
		{
			return LazyStringTable.StringCache[310] ?? LazyStringTable.LoadString(310, 5896, 10);
		}

		public static string GetString311()
		{
			return LazyStringTable.StringCache[311] ?? LazyStringTable.LoadString(311, 5906, 15);
		}

		/// <summary>
		/// GetString312 to GetString315 read 2 bytes each at 5921, 5923, 5925 and 5927, ending at
		/// 5929.
		/// </summary>
		public static string GetString312()
		{
			return LazyStringTable.StringCache[312] ?? LazyStringTable.LoadString(312, 5921, 2);
		}

		public static string GetString313()
		{
			return LazyStringTable.StringCache[313] ?? LazyStringTable.LoadString(313, 5923, 2);
		}

		public static string GetString314()
		{
			return LazyStringTable.StringCache[314] ?? LazyStringTable.LoadString(314, 5925, 2);
		}

		public static string GetString315()
		{
			return LazyStringTable.StringCache[315] ?? LazyStringTable.LoadString(315, 5927, 2);
		}

		public static string GetString316()
		{
			return LazyStringTable.StringCache[316] ?? LazyStringTable.LoadString(316, 5929, 3);
		}

		public static string GetString317()
		{
			return LazyStringTable.StringCache[317] ?? LazyStringTable.LoadString(317, 5932, 10);
		}

		public static string GetString318()
		{
			return LazyStringTable.StringCache[318] ?? LazyStringTable.LoadString(318, 5942, 3);
		}

		public static string GetString319()
		{
			return LazyStringTable.StringCache[319] ?? LazyStringTable.LoadString(319, 5945, 4);
		}

		public static string GetString320()
		{
			return LazyStringTable.StringCache[320] ?? LazyStringTable.LoadString(320, 5949, 6);
		}

		public static string GetString321()
		{
			return LazyStringTable.StringCache[321] ?? LazyStringTable.LoadString(321, 5955, 7);
		}

		public static string GetString322()
		{
			return LazyStringTable.StringCache[322] ?? LazyStringTable.LoadString(322, 5962, 6);
		}

		public static string GetString323()
		{
			return LazyStringTable.StringCache[323] ?? LazyStringTable.LoadString(323, 5968, 17);
		}

		/// <summary>
		/// Reads 45 bytes at 5985. GetString325 continues at 6030 with 41 bytes, ending at 6070.
		/// </summary>
		public static string GetString324()
		{
			return LazyStringTable.StringCache[324] ?? LazyStringTable.LoadString(324, 5985, 45);
		}

		public static string GetString325()
		{
			return LazyStringTable.StringCache[325] ?? LazyStringTable.LoadString(325, 6030, 41);
		}

		public static string GetString326()
		{
			return LazyStringTable.StringCache[326] ?? LazyStringTable.LoadString(326, 6071, 28);
		}

		/// <summary>
		/// GetString327 and GetString328 read 19 bytes each, at 6099 and 6118, ending at 6137.
		/// </summary>
		public static string GetString327()
		{
			return LazyStringTable.StringCache[327] ?? LazyStringTable.LoadString(327, 6099, 19);
		}

		public static string GetString328()
		{
			return LazyStringTable.StringCache[328] ?? LazyStringTable.LoadString(328, 6118, 19);
		}

		public static string GetString329()
		{
			return LazyStringTable.StringCache[329] ?? LazyStringTable.LoadString(329, 6137, 37);
		}

		public static string GetString330()
		{
			return LazyStringTable.StringCache[330] ?? LazyStringTable.LoadString(330, 6174, 27);
		}

		public static string GetString331()
		{
			return LazyStringTable.StringCache[331] ?? LazyStringTable.LoadString(331, 6201, 2);
		}

		/// <summary>
		/// Reads 43 bytes at 6203. GetString333 begins at 6246.
		/// </summary>
		public static string GetString332()
		{
			return LazyStringTable.StringCache[332] ?? LazyStringTable.LoadString(332, 6203, 43);
		}

		public static string GetString333()
		{
			return LazyStringTable.StringCache[333] ?? LazyStringTable.LoadString(333, 6246, 14);
		}

		public static string GetString334()
		{
			return LazyStringTable.StringCache[334] ?? LazyStringTable.LoadString(334, 6260, 10);
		}

		public static string GetString335()
		{
			return LazyStringTable.StringCache[335] ?? LazyStringTable.LoadString(335, 6270, 13);
		}

		public static string GetString336()
		{
			return LazyStringTable.StringCache[336] ?? LazyStringTable.LoadString(336, 6283, 14);
		}

		/// <summary>
		/// GetString337 and GetString338 are one-byte slices at 6297 and 6298. GetString339 starts
		/// at 6299.
		/// </summary>
		public static string GetString337()
		{
			return LazyStringTable.StringCache[337] ?? LazyStringTable.LoadString(337, 6297, 1);
		}

		public static string GetString338()
		{
			return LazyStringTable.StringCache[338] ?? LazyStringTable.LoadString(338, 6298, 1);
		}

		public static string GetString339()
		{
			return LazyStringTable.StringCache[339] ?? LazyStringTable.LoadString(339, 6299, 6);
		}

		/// <summary>
		/// Reads 63 bytes, from 6305 to 6367. GetString341 follows at 6368.
		/// </summary>
		public static string GetString340()
		{
			return LazyStringTable.StringCache[340] ?? LazyStringTable.LoadString(340, 6305, 63);
		}

		public static string GetString341()
		{
			return LazyStringTable.StringCache[341] ?? LazyStringTable.LoadString(341, 6368, 8);
		}

		public static string GetString342()
		{
			return LazyStringTable.StringCache[342] ?? LazyStringTable.LoadString(342, 6376, 7);
		}

		public static string GetString343()
		{
			return LazyStringTable.StringCache[343] ?? LazyStringTable.LoadString(343, 6383, 6);
		}

		public static string GetString344()
		{
			return LazyStringTable.StringCache[344] ?? LazyStringTable.LoadString(344, 6389, 18);
		}

		public static string GetString345()
		{
			return LazyStringTable.StringCache[345] ?? LazyStringTable.LoadString(345, 6407, 11);
		}

		/// <summary>
		/// Reads 115 bytes at 6418. GetString347 follows at 6533 with 87 bytes, ending at 6619.
		/// </summary>
		public static string GetString346()
		{
			return LazyStringTable.StringCache[346] ?? LazyStringTable.LoadString(346, 6418, 115);
		}

		public static string GetString347()
		{
			return LazyStringTable.StringCache[347] ?? LazyStringTable.LoadString(347, 6533, 87);
		}

		/// <summary>
		/// A one-byte slice at 6620. GetString349 starts at 6621.
		/// </summary>
		public static string GetString348()
		{
			return LazyStringTable.StringCache[348] ?? LazyStringTable.LoadString(348, 6620, 1);
		}

		public static string GetString349()
		{
			return LazyStringTable.StringCache[349] ?? LazyStringTable.LoadString(349, 6621, 10);
		}

		public static string GetString350()
		{
			return LazyStringTable.StringCache[350] ?? LazyStringTable.LoadString(350, 6631, 7);
		}

		public static string GetString351()
		{
			return LazyStringTable.StringCache[351] ?? LazyStringTable.LoadString(351, 6638, 3);
		}

		public static string GetString352()
		{
			return LazyStringTable.StringCache[352] ?? LazyStringTable.LoadString(352, 6641, 23);
		}

		public static string GetString353()
		{
			return LazyStringTable.StringCache[353] ?? LazyStringTable.LoadString(353, 6664, 11);
		}

		public static string GetString354()
		{
			return LazyStringTable.StringCache[354] ?? LazyStringTable.LoadString(354, 6675, 3);
		}

		public static string GetString355()
		{
			return LazyStringTable.StringCache[355] ?? LazyStringTable.LoadString(355, 6678, 17);
		}

		public static string GetString356()
		{
			return LazyStringTable.StringCache[356] ?? LazyStringTable.LoadString(356, 6695, 3);
		}

		public static string GetString357()
		{
			return LazyStringTable.StringCache[357] ?? LazyStringTable.LoadString(357, 6698, 10);
		}

		public static string GetString358()
		{
			return LazyStringTable.StringCache[358] ?? LazyStringTable.LoadString(358, 6708, 3);
		}

		/// <summary>
		/// GetString359, GetString361 and GetString363 read 19 bytes each, at 6711, 6735 and 6760.
		/// They alternate with GetString360 (5 bytes at 6730) and GetString362 (6 bytes at 6754).
		/// </summary>
		public static string GetString359()
		{
			return LazyStringTable.StringCache[359] ?? LazyStringTable.LoadString(359, 6711, 19);
		}

		public static string GetString360()
		{
			return LazyStringTable.StringCache[360] ?? LazyStringTable.LoadString(360, 6730, 5);
		}

		public static string GetString361()
		{
			return LazyStringTable.StringCache[361] ?? LazyStringTable.LoadString(361, 6735, 19);
		}

		public static string GetString362()
		{
			return LazyStringTable.StringCache[362] ?? LazyStringTable.LoadString(362, 6754, 6);
		}

		public static string GetString363()
		{
			return LazyStringTable.StringCache[363] ?? LazyStringTable.LoadString(363, 6760, 19);
		}

		/// <summary>
		/// The last entry reads bytes 6779 to 6784. Its end, 6779 + 6 = 6785, is the minimum size
		/// of EncodedBytes. A new entry would start at offset 6785 and needs StringCache to have at
		/// least 366 slots.
		/// </summary>
		public static string GetString364()
		{
			return LazyStringTable.StringCache[364] ?? LazyStringTable.LoadString(364, 6779, 6);
		}
	}
}
