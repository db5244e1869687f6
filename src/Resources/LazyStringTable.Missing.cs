// Second part of the string table: the getters that the program calls and the first part lacks.
// Their texts are not in the sources, so each getter reads a zero-length slice at the end of the
// block, and the static constructor fills each cache slot with its own slot number. Generated.
namespace Resources
{
	internal partial class LazyStringTable
	{
		/// <summary>
		/// Assigns the encoded block and the cache before any getter runs. The block is the 6,785
		/// bytes the slices span, zeroed; every slot but 0 holds its slot number as a placeholder.
		/// </summary>
		static LazyStringTable()
		{
			// A new byte array starts zero-filled, so nothing clears it here. Its length, 6785, is
			// the same offset every getter passes to LoadString, which puts each slice exactly at
			// the end of the block. The runtime runs this body once, before the first getter, and
			// after any static field initializers of the class, so the arrays assigned here are
			// the ones the getters see.
			EncodedBytes = new byte[6785];
			// The 2946 slots cover indexes 0 through 2945. The getters here read indexes 366 to
			// 2945, so every read stays in range; a shorter array would make the last getters
			// throw IndexOutOfRangeException.
			StringCache = new string[2946];
			// Starting at 1 leaves slot 0 null, and no getter here reads slot 0. Because every
			// other slot gets a string, each getter's ?? finds a non-null value and returns it
			// without calling LoadString.
			for (int i = 1; i < StringCache.Length; i++)
			{
				// The invariant culture keeps the text the same under any thread culture: slot 366
				// gets "366" and slot 2945 gets "2945".
				StringCache[i] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Returns slot 366, preset to "366".
		/// </summary>
		public static string GetString366()
		{
			// While slot 366 holds a string the right side of ?? is skipped. LoadString is reached
			// only if the slot is null, and is then given the slot, offset 6785 and count 0; every
			// getter below passes the same offset and count.
			return LazyStringTable.StringCache[366] ?? LazyStringTable.LoadString(366, 6785, 0);
		}

		/// <summary>
		/// Returns slot 367, preset to "367".
		/// </summary>
		public static string GetString367()
		{
			return LazyStringTable.StringCache[367] ?? LazyStringTable.LoadString(367, 6785, 0);
		}

		/// <summary>
		/// Returns slot 368, preset to "368".
		/// </summary>
		public static string GetString368()
		{
			return LazyStringTable.StringCache[368] ?? LazyStringTable.LoadString(368, 6785, 0);
		}

		/// <summary>
		/// Returns slot 369, preset to "369".
		/// </summary>
		public static string GetString369()
		{
			return LazyStringTable.StringCache[369] ?? LazyStringTable.LoadString(369, 6785, 0);
		}

		/// <summary>
		/// Returns slot 370, preset to "370".
		/// </summary>
		public static string GetString370()
		{
			return LazyStringTable.StringCache[370] ?? LazyStringTable.LoadString(370, 6785, 0);
		}

		/// <summary>
		/// Returns slot 371, preset to "371".
		/// </summary>
		public static string GetString371()
		{
			return LazyStringTable.StringCache[371] ?? LazyStringTable.LoadString(371, 6785, 0);
		}

		/// <summary>
		/// Returns slot 372, preset to "372".
		/// </summary>
		public static string GetString372()
		{
			return LazyStringTable.StringCache[372] ?? LazyStringTable.LoadString(372, 6785, 0);
		}

		/// <summary>
		/// Returns slot 373, preset to "373".
		/// </summary>
		public static string GetString373()
		{
			return LazyStringTable.StringCache[373] ?? LazyStringTable.LoadString(373, 6785, 0);
		}

		/// <summary>
		/// Returns slot 374, preset to "374".
		/// </summary>
		public static string GetString374()
		{
			return LazyStringTable.StringCache[374] ?? LazyStringTable.LoadString(374, 6785, 0);
		}

		/// <summary>
		/// Returns slot 375, preset to "375".
		/// </summary>
		public static string GetString375()
		{
			return LazyStringTable.StringCache[375] ?? LazyStringTable.LoadString(375, 6785, 0);
		}

		/// <summary>
		/// Returns slot 376, preset to "376".
		/// </summary>
		public static string GetString376()
		{
			return LazyStringTable.StringCache[376] ?? LazyStringTable.LoadString(376, 6785, 0);
		}

		/// <summary>
		/// Returns slot 377, preset to "377".
		/// </summary>
		public static string GetString377()
		{
			return LazyStringTable.StringCache[377] ?? LazyStringTable.LoadString(377, 6785, 0);
		}

		/// <summary>
		/// Returns slot 378, preset to "378".
		/// </summary>
		public static string GetString378()
		{
			return LazyStringTable.StringCache[378] ?? LazyStringTable.LoadString(378, 6785, 0);
		}

		/// <summary>
		/// Returns slot 379, preset to "379".
		/// </summary>
		public static string GetString379()
		{
			return LazyStringTable.StringCache[379] ?? LazyStringTable.LoadString(379, 6785, 0);
		}

		/// <summary>
		/// Returns slot 380, preset to "380".
		/// </summary>
		public static string GetString380()
		{
			return LazyStringTable.StringCache[380] ?? LazyStringTable.LoadString(380, 6785, 0);
		}

		/// <summary>
		/// Returns slot 381, preset to "381".
		/// </summary>
		public static string GetString381()
		{
			return LazyStringTable.StringCache[381] ?? LazyStringTable.LoadString(381, 6785, 0);
		}

		/// <summary>
		/// Returns slot 382, preset to "382".
		/// </summary>
		public static string GetString382()
		{
			return LazyStringTable.StringCache[382] ?? LazyStringTable.LoadString(382, 6785, 0);
		}

		/// <summary>
		/// Returns slot 383, preset to "383".
		/// </summary>
		public static string GetString383()
		{
			return LazyStringTable.StringCache[383] ?? LazyStringTable.LoadString(383, 6785, 0);
		}

		/// <summary>
		/// Returns slot 384, preset to "384".
		/// </summary>
		public static string GetString384()
		{
			return LazyStringTable.StringCache[384] ?? LazyStringTable.LoadString(384, 6785, 0);
		}

		/// <summary>
		/// Returns slot 385, preset to "385".
		/// </summary>
		public static string GetString385()
		{
			return LazyStringTable.StringCache[385] ?? LazyStringTable.LoadString(385, 6785, 0);
		}

		/// <summary>
		/// Returns slot 386, preset to "386".
		/// </summary>
		public static string GetString386()
		{
			return LazyStringTable.StringCache[386] ?? LazyStringTable.LoadString(386, 6785, 0);
		}

		/// <summary>
		/// Returns slot 387, preset to "387".
		/// </summary>
		public static string GetString387()
		{
			return LazyStringTable.StringCache[387] ?? LazyStringTable.LoadString(387, 6785, 0);
		}

		/// <summary>
		/// Returns slot 388, preset to "388".
		/// </summary>
		public static string GetString388()
		{
			return LazyStringTable.StringCache[388] ?? LazyStringTable.LoadString(388, 6785, 0);
		}

		/// <summary>
		/// Returns slot 389, preset to "389".
		/// </summary>
		public static string GetString389()
		{
			return LazyStringTable.StringCache[389] ?? LazyStringTable.LoadString(389, 6785, 0);
		}

		/// <summary>
		/// Returns slot 390, preset to "390".
		/// </summary>
		public static string GetString390()
		{
			return LazyStringTable.StringCache[390] ?? LazyStringTable.LoadString(390, 6785, 0);
		}

		/// <summary>
		/// Returns slot 391, preset to "391".
		/// </summary>
		public static string GetString391()
		{
			return LazyStringTable.StringCache[391] ?? LazyStringTable.LoadString(391, 6785, 0);
		}

		/// <summary>
		/// Returns slot 392, preset to "392".
		/// </summary>
		public static string GetString392()
		{
			return LazyStringTable.StringCache[392] ?? LazyStringTable.LoadString(392, 6785, 0);
		}

		/// <summary>
		/// Returns slot 393, preset to "393".
		/// </summary>
		public static string GetString393()
		{
			return LazyStringTable.StringCache[393] ?? LazyStringTable.LoadString(393, 6785, 0);
		}

		/// <summary>
		/// Returns slot 394, preset to "394".
		/// </summary>
		public static string GetString394()
		{
			return LazyStringTable.StringCache[394] ?? LazyStringTable.LoadString(394, 6785, 0);
		}

		/// <summary>
		/// Returns slot 395, preset to "395".
		/// </summary>
		public static string GetString395()
		{
			return LazyStringTable.StringCache[395] ?? LazyStringTable.LoadString(395, 6785, 0);
		}

		/// <summary>
		/// Returns slot 396, preset to "396".
		/// </summary>
		public static string GetString396()
		{
			return LazyStringTable.StringCache[396] ?? LazyStringTable.LoadString(396, 6785, 0);
		}

		/// <summary>
		/// Returns slot 397, preset to "397".
		/// </summary>
		public static string GetString397()
		{
			return LazyStringTable.StringCache[397] ?? LazyStringTable.LoadString(397, 6785, 0);
		}

		/// <summary>
		/// Returns slot 398, preset to "398".
		/// </summary>
		public static string GetString398()
		{
			return LazyStringTable.StringCache[398] ?? LazyStringTable.LoadString(398, 6785, 0);
		}

		/// <summary>
		/// Returns slot 399, preset to "399".
		/// </summary>
		public static string GetString399()
		{
			return LazyStringTable.StringCache[399] ?? LazyStringTable.LoadString(399, 6785, 0);
		}

		/// <summary>
		/// Returns slot 400, preset to "400".
		/// </summary>
		public static string GetString400()
		{
			return LazyStringTable.StringCache[400] ?? LazyStringTable.LoadString(400, 6785, 0);
		}

		/// <summary>
		/// Returns slot 401, preset to "401".
		/// </summary>
		public static string GetString401()
		{
			return LazyStringTable.StringCache[401] ?? LazyStringTable.LoadString(401, 6785, 0);
		}

		/// <summary>
		/// Returns slot 402, preset to "402".
		/// </summary>
		public static string GetString402()
		{
			return LazyStringTable.StringCache[402] ?? LazyStringTable.LoadString(402, 6785, 0);
		}

		/// <summary>
		/// Returns slot 403, preset to "403".
		/// </summary>
		public static string GetString403()
		{
			return LazyStringTable.StringCache[403] ?? LazyStringTable.LoadString(403, 6785, 0);
		}

		/// <summary>
		/// Returns slot 404, preset to "404".
		/// </summary>
		public static string GetString404()
		{
			return LazyStringTable.StringCache[404] ?? LazyStringTable.LoadString(404, 6785, 0);
		}

		/// <summary>
		/// Returns slot 405, preset to "405".
		/// </summary>
		public static string GetString405()
		{
			return LazyStringTable.StringCache[405] ?? LazyStringTable.LoadString(405, 6785, 0);
		}

		/// <summary>
		/// Returns slot 406, preset to "406".
		/// </summary>
		public static string GetString406()
		{
			return LazyStringTable.StringCache[406] ?? LazyStringTable.LoadString(406, 6785, 0);
		}

		/// <summary>
		/// Returns slot 407, preset to "407".
		/// </summary>
		public static string GetString407()
		{
			return LazyStringTable.StringCache[407] ?? LazyStringTable.LoadString(407, 6785, 0);
		}

		/// <summary>
		/// Returns slot 408, preset to "408".
		/// </summary>
		public static string GetString408()
		{
			return LazyStringTable.StringCache[408] ?? LazyStringTable.LoadString(408, 6785, 0);
		}

		/// <summary>
		/// Returns slot 409, preset to "409".
		/// </summary>
		public static string GetString409()
		{
			return LazyStringTable.StringCache[409] ?? LazyStringTable.LoadString(409, 6785, 0);
		}

		/// <summary>
		/// Returns slot 417, preset to "417".
		/// </summary>
		public static string GetString417()
		{
			return LazyStringTable.StringCache[417] ?? LazyStringTable.LoadString(417, 6785, 0);
		}

		/// <summary>
		/// Returns slot 420, preset to "420".
		/// </summary>
		public static string GetString420()
		{
			return LazyStringTable.StringCache[420] ?? LazyStringTable.LoadString(420, 6785, 0);
		}

		/// <summary>
		/// Returns slot 425, preset to "425".
		/// </summary>
		public static string GetString425()
		{
			return LazyStringTable.StringCache[425] ?? LazyStringTable.LoadString(425, 6785, 0);
		}

		/// <summary>
		/// Returns slot 437, preset to "437".
		/// </summary>
		public static string GetString437()
		{
			return LazyStringTable.StringCache[437] ?? LazyStringTable.LoadString(437, 6785, 0);
		}

		/// <summary>
		/// Returns slot 438, preset to "438".
		/// </summary>
		public static string GetString438()
		{
			return LazyStringTable.StringCache[438] ?? LazyStringTable.LoadString(438, 6785, 0);
		}

		/// <summary>
		/// Returns slot 439, preset to "439".
		/// </summary>
		public static string GetString439()
		{
			return LazyStringTable.StringCache[439] ?? LazyStringTable.LoadString(439, 6785, 0);
		}

		/// <summary>
		/// Returns slot 441, preset to "441".
		/// </summary>
		public static string GetString441()
		{
			return LazyStringTable.StringCache[441] ?? LazyStringTable.LoadString(441, 6785, 0);
		}

		/// <summary>
		/// Returns slot 445, preset to "445".
		/// </summary>
		public static string GetString445()
		{
			return LazyStringTable.StringCache[445] ?? LazyStringTable.LoadString(445, 6785, 0);
		}

		/// <summary>
		/// Returns slot 447, preset to "447".
		/// </summary>
		public static string GetString447()
		{
			return LazyStringTable.StringCache[447] ?? LazyStringTable.LoadString(447, 6785, 0);
		}

		/// <summary>
		/// Returns slot 449, preset to "449".
		/// </summary>
		public static string GetString449()
		{
			return LazyStringTable.StringCache[449] ?? LazyStringTable.LoadString(449, 6785, 0);
		}

		/// <summary>
		/// Returns slot 451, preset to "451".
		/// </summary>
		public static string GetString451()
		{
			return LazyStringTable.StringCache[451] ?? LazyStringTable.LoadString(451, 6785, 0);
		}

		/// <summary>
		/// Returns slot 456, preset to "456".
		/// </summary>
		public static string GetString456()
		{
			return LazyStringTable.StringCache[456] ?? LazyStringTable.LoadString(456, 6785, 0);
		}

		/// <summary>
		/// Returns slot 459, preset to "459".
		/// </summary>
		public static string GetString459()
		{
			return LazyStringTable.StringCache[459] ?? LazyStringTable.LoadString(459, 6785, 0);
		}

		/// <summary>
		/// Returns slot 460, preset to "460".
		/// </summary>
		public static string GetString460()
		{
			return LazyStringTable.StringCache[460] ?? LazyStringTable.LoadString(460, 6785, 0);
		}

		/// <summary>
		/// Returns slot 461, preset to "461".
		/// </summary>
		public static string GetString461()
		{
			return LazyStringTable.StringCache[461] ?? LazyStringTable.LoadString(461, 6785, 0);
		}

		/// <summary>
		/// Returns slot 462, preset to "462".
		/// </summary>
		public static string GetString462()
		{
			return LazyStringTable.StringCache[462] ?? LazyStringTable.LoadString(462, 6785, 0);
		}

		/// <summary>
		/// Returns slot 463, preset to "463".
		/// </summary>
		public static string GetString463()
		{
			return LazyStringTable.StringCache[463] ?? LazyStringTable.LoadString(463, 6785, 0);
		}

		/// <summary>
		/// Returns slot 474, preset to "474".
		/// </summary>
		public static string GetString474()
		{
			return LazyStringTable.StringCache[474] ?? LazyStringTable.LoadString(474, 6785, 0);
		}

		/// <summary>
		/// Returns slot 481, preset to "481".
		/// </summary>
		public static string GetString481()
		{
			return LazyStringTable.StringCache[481] ?? LazyStringTable.LoadString(481, 6785, 0);
		}

		/// <summary>
		/// Returns slot 482, preset to "482".
		/// </summary>
		public static string GetString482()
		{
			return LazyStringTable.StringCache[482] ?? LazyStringTable.LoadString(482, 6785, 0);
		}

		/// <summary>
		/// Returns slot 483, preset to "483".
		/// </summary>
		public static string GetString483()
		{
			return LazyStringTable.StringCache[483] ?? LazyStringTable.LoadString(483, 6785, 0);
		}

		/// <summary>
		/// Returns slot 484, preset to "484".
		/// </summary>
		public static string GetString484()
		{
			return LazyStringTable.StringCache[484] ?? LazyStringTable.LoadString(484, 6785, 0);
		}

		/// <summary>
		/// Returns slot 488, preset to "488".
		/// </summary>
		public static string GetString488()
		{
			return LazyStringTable.StringCache[488] ?? LazyStringTable.LoadString(488, 6785, 0);
		}

		/// <summary>
		/// Returns slot 489, preset to "489".
		/// </summary>
		public static string GetString489()
		{
			return LazyStringTable.StringCache[489] ?? LazyStringTable.LoadString(489, 6785, 0);
		}

		/// <summary>
		/// Returns slot 490, preset to "490".
		/// </summary>
		public static string GetString490()
		{
			return LazyStringTable.StringCache[490] ?? LazyStringTable.LoadString(490, 6785, 0);
		}

		/// <summary>
		/// Returns slot 491, preset to "491".
		/// </summary>
		public static string GetString491()
		{
			return LazyStringTable.StringCache[491] ?? LazyStringTable.LoadString(491, 6785, 0);
		}

		/// <summary>
		/// Returns slot 492, preset to "492".
		/// </summary>
		public static string GetString492()
		{
			return LazyStringTable.StringCache[492] ?? LazyStringTable.LoadString(492, 6785, 0);
		}

		/// <summary>
		/// Returns slot 493, preset to "493".
		/// </summary>
		public static string GetString493()
		{
			return LazyStringTable.StringCache[493] ?? LazyStringTable.LoadString(493, 6785, 0);
		}

		/// <summary>
		/// Returns slot 494, preset to "494".
		/// </summary>
		public static string GetString494()
		{
			return LazyStringTable.StringCache[494] ?? LazyStringTable.LoadString(494, 6785, 0);
		}

		/// <summary>
		/// Returns slot 495, preset to "495".
		/// </summary>
		public static string GetString495()
		{
			return LazyStringTable.StringCache[495] ?? LazyStringTable.LoadString(495, 6785, 0);
		}

		/// <summary>
		/// Returns slot 496, preset to "496".
		/// </summary>
		public static string GetString496()
		{
			return LazyStringTable.StringCache[496] ?? LazyStringTable.LoadString(496, 6785, 0);
		}

		/// <summary>
		/// Returns slot 497, preset to "497".
		/// </summary>
		public static string GetString497()
		{
			return LazyStringTable.StringCache[497] ?? LazyStringTable.LoadString(497, 6785, 0);
		}

		/// <summary>
		/// Returns slot 498, preset to "498".
		/// </summary>
		public static string GetString498()
		{
			return LazyStringTable.StringCache[498] ?? LazyStringTable.LoadString(498, 6785, 0);
		}

		/// <summary>
		/// Returns slot 499, preset to "499".
		/// </summary>
		public static string GetString499()
		{
			return LazyStringTable.StringCache[499] ?? LazyStringTable.LoadString(499, 6785, 0);
		}

		/// <summary>
		/// Returns slot 502, preset to "502".
		/// </summary>
		public static string GetString502()
		{
			return LazyStringTable.StringCache[502] ?? LazyStringTable.LoadString(502, 6785, 0);
		}

		/// <summary>
		/// Returns slot 503, preset to "503".
		/// </summary>
		public static string GetString503()
		{
			return LazyStringTable.StringCache[503] ?? LazyStringTable.LoadString(503, 6785, 0);
		}

		/// <summary>
		/// Returns slot 507, preset to "507".
		/// </summary>
		public static string GetString507()
		{
			return LazyStringTable.StringCache[507] ?? LazyStringTable.LoadString(507, 6785, 0);
		}

		/// <summary>
		/// Returns slot 508, preset to "508".
		/// </summary>
		public static string GetString508()
		{
			return LazyStringTable.StringCache[508] ?? LazyStringTable.LoadString(508, 6785, 0);
		}

		/// <summary>
		/// Returns slot 509, preset to "509".
		/// </summary>
		public static string GetString509()
		{
			return LazyStringTable.StringCache[509] ?? LazyStringTable.LoadString(509, 6785, 0);
		}

		/// <summary>
		/// Returns slot 510, preset to "510".
		/// </summary>
		public static string GetString510()
		{
			return LazyStringTable.StringCache[510] ?? LazyStringTable.LoadString(510, 6785, 0);
		}

		/// <summary>
		/// Returns slot 549, preset to "549".
		/// </summary>
		public static string GetString549()
		{
			return LazyStringTable.StringCache[549] ?? LazyStringTable.LoadString(549, 6785, 0);
		}

		/// <summary>
		/// Returns slot 571, preset to "571".
		/// </summary>
		public static string GetString571()
		{
			return LazyStringTable.StringCache[571] ?? LazyStringTable.LoadString(571, 6785, 0);
		}

		/// <summary>
		/// Returns slot 572, preset to "572".
		/// </summary>
		public static string GetString572()
		{
			return LazyStringTable.StringCache[572] ?? LazyStringTable.LoadString(572, 6785, 0);
		}

		/// <summary>
		/// Returns slot 585, preset to "585".
		/// </summary>
		public static string GetString585()
		{
			return LazyStringTable.StringCache[585] ?? LazyStringTable.LoadString(585, 6785, 0);
		}

		/// <summary>
		/// Returns slot 586, preset to "586".
		/// </summary>
		public static string GetString586()
		{
			return LazyStringTable.StringCache[586] ?? LazyStringTable.LoadString(586, 6785, 0);
		}

		/// <summary>
		/// Returns slot 587, preset to "587".
		/// </summary>
		public static string GetString587()
		{
			return LazyStringTable.StringCache[587] ?? LazyStringTable.LoadString(587, 6785, 0);
		}

		/// <summary>
		/// Returns slot 588, preset to "588".
		/// </summary>
		public static string GetString588()
		{
			return LazyStringTable.StringCache[588] ?? LazyStringTable.LoadString(588, 6785, 0);
		}

		/// <summary>
		/// Returns slot 589, preset to "589".
		/// </summary>
		public static string GetString589()
		{
			return LazyStringTable.StringCache[589] ?? LazyStringTable.LoadString(589, 6785, 0);
		}

		/// <summary>
		/// Returns slot 590, preset to "590".
		/// </summary>
		public static string GetString590()
		{
			return LazyStringTable.StringCache[590] ?? LazyStringTable.LoadString(590, 6785, 0);
		}

		/// <summary>
		/// Returns slot 591, preset to "591".
		/// </summary>
		public static string GetString591()
		{
			return LazyStringTable.StringCache[591] ?? LazyStringTable.LoadString(591, 6785, 0);
		}

		/// <summary>
		/// Returns slot 592, preset to "592".
		/// </summary>
		public static string GetString592()
		{
			return LazyStringTable.StringCache[592] ?? LazyStringTable.LoadString(592, 6785, 0);
		}

		/// <summary>
		/// Returns slot 593, preset to "593".
		/// </summary>
		public static string GetString593()
		{
			return LazyStringTable.StringCache[593] ?? LazyStringTable.LoadString(593, 6785, 0);
		}

		/// <summary>
		/// Returns slot 594, preset to "594".
		/// </summary>
		public static string GetString594()
		{
			return LazyStringTable.StringCache[594] ?? LazyStringTable.LoadString(594, 6785, 0);
		}

		/// <summary>
		/// Returns slot 595, preset to "595".
		/// </summary>
		public static string GetString595()
		{
			return LazyStringTable.StringCache[595] ?? LazyStringTable.LoadString(595, 6785, 0);
		}

		/// <summary>
		/// Returns slot 596, preset to "596".
		/// </summary>
		public static string GetString596()
		{
			return LazyStringTable.StringCache[596] ?? LazyStringTable.LoadString(596, 6785, 0);
		}

		/// <summary>
		/// Returns slot 597, preset to "597".
		/// </summary>
		public static string GetString597()
		{
			return LazyStringTable.StringCache[597] ?? LazyStringTable.LoadString(597, 6785, 0);
		}

		/// <summary>
		/// Returns slot 598, preset to "598".
		/// </summary>
		public static string GetString598()
		{
			return LazyStringTable.StringCache[598] ?? LazyStringTable.LoadString(598, 6785, 0);
		}

		/// <summary>
		/// Returns slot 599, preset to "599".
		/// </summary>
		public static string GetString599()
		{
			return LazyStringTable.StringCache[599] ?? LazyStringTable.LoadString(599, 6785, 0);
		}

		/// <summary>
		/// Returns slot 600, preset to "600".
		/// </summary>
		public static string GetString600()
		{
			return LazyStringTable.StringCache[600] ?? LazyStringTable.LoadString(600, 6785, 0);
		}

		/// <summary>
		/// Returns slot 601, preset to "601".
		/// </summary>
		public static string GetString601()
		{
			return LazyStringTable.StringCache[601] ?? LazyStringTable.LoadString(601, 6785, 0);
		}

		/// <summary>
		/// Returns slot 602, preset to "602".
		/// </summary>
		public static string GetString602()
		{
			return LazyStringTable.StringCache[602] ?? LazyStringTable.LoadString(602, 6785, 0);
		}

		/// <summary>
		/// Returns slot 603, preset to "603".
		/// </summary>
		public static string GetString603()
		{
			return LazyStringTable.StringCache[603] ?? LazyStringTable.LoadString(603, 6785, 0);
		}

		/// <summary>
		/// Returns slot 604, preset to "604".
		/// </summary>
		public static string GetString604()
		{
			return LazyStringTable.StringCache[604] ?? LazyStringTable.LoadString(604, 6785, 0);
		}

		/// <summary>
		/// Returns slot 605, preset to "605".
		/// </summary>
		public static string GetString605()
		{
			return LazyStringTable.StringCache[605] ?? LazyStringTable.LoadString(605, 6785, 0);
		}

		/// <summary>
		/// Returns slot 606, preset to "606".
		/// </summary>
		public static string GetString606()
		{
			return LazyStringTable.StringCache[606] ?? LazyStringTable.LoadString(606, 6785, 0);
		}

		/// <summary>
		/// Returns slot 607, preset to "607".
		/// </summary>
		public static string GetString607()
		{
			return LazyStringTable.StringCache[607] ?? LazyStringTable.LoadString(607, 6785, 0);
		}

		/// <summary>
		/// Returns slot 608, preset to "608".
		/// </summary>
		public static string GetString608()
		{
			return LazyStringTable.StringCache[608] ?? LazyStringTable.LoadString(608, 6785, 0);
		}

		/// <summary>
		/// Returns slot 609, preset to "609".
		/// </summary>
		public static string GetString609()
		{
			return LazyStringTable.StringCache[609] ?? LazyStringTable.LoadString(609, 6785, 0);
		}

		/// <summary>
		/// Returns slot 610, preset to "610".
		/// </summary>
		public static string GetString610()
		{
			return LazyStringTable.StringCache[610] ?? LazyStringTable.LoadString(610, 6785, 0);
		}

		/// <summary>
		/// Returns slot 611, preset to "611".
		/// </summary>
		public static string GetString611()
		{
			return LazyStringTable.StringCache[611] ?? LazyStringTable.LoadString(611, 6785, 0);
		}

		/// <summary>
		/// Returns slot 625, preset to "625".
		/// </summary>
		public static string GetString625()
		{
			return LazyStringTable.StringCache[625] ?? LazyStringTable.LoadString(625, 6785, 0);
		}

		/// <summary>
		/// Returns slot 626, preset to "626".
		/// </summary>
		public static string GetString626()
		{
			return LazyStringTable.StringCache[626] ?? LazyStringTable.LoadString(626, 6785, 0);
		}

		/// <summary>
		/// Returns slot 627, preset to "627".
		/// </summary>
		public static string GetString627()
		{
			return LazyStringTable.StringCache[627] ?? LazyStringTable.LoadString(627, 6785, 0);
		}

		/// <summary>
		/// Returns slot 628, preset to "628".
		/// </summary>
		public static string GetString628()
		{
			return LazyStringTable.StringCache[628] ?? LazyStringTable.LoadString(628, 6785, 0);
		}

		/// <summary>
		/// Returns slot 629, preset to "629".
		/// </summary>
		public static string GetString629()
		{
			return LazyStringTable.StringCache[629] ?? LazyStringTable.LoadString(629, 6785, 0);
		}

		/// <summary>
		/// Returns slot 630, preset to "630".
		/// </summary>
		public static string GetString630()
		{
			return LazyStringTable.StringCache[630] ?? LazyStringTable.LoadString(630, 6785, 0);
		}

		/// <summary>
		/// Returns slot 631, preset to "631".
		/// </summary>
		public static string GetString631()
		{
			return LazyStringTable.StringCache[631] ?? LazyStringTable.LoadString(631, 6785, 0);
		}

		/// <summary>
		/// Returns slot 632, preset to "632".
		/// </summary>
		public static string GetString632()
		{
			return LazyStringTable.StringCache[632] ?? LazyStringTable.LoadString(632, 6785, 0);
		}

		/// <summary>
		/// Returns slot 633, preset to "633".
		/// </summary>
		public static string GetString633()
		{
			return LazyStringTable.StringCache[633] ?? LazyStringTable.LoadString(633, 6785, 0);
		}

		/// <summary>
		/// Returns slot 634, preset to "634".
		/// </summary>
		public static string GetString634()
		{
			return LazyStringTable.StringCache[634] ?? LazyStringTable.LoadString(634, 6785, 0);
		}

		/// <summary>
		/// Returns slot 635, preset to "635".
		/// </summary>
		public static string GetString635()
		{
			return LazyStringTable.StringCache[635] ?? LazyStringTable.LoadString(635, 6785, 0);
		}

		/// <summary>
		/// Returns slot 636, preset to "636".
		/// </summary>
		public static string GetString636()
		{
			return LazyStringTable.StringCache[636] ?? LazyStringTable.LoadString(636, 6785, 0);
		}

		/// <summary>
		/// Returns slot 637, preset to "637".
		/// </summary>
		public static string GetString637()
		{
			return LazyStringTable.StringCache[637] ?? LazyStringTable.LoadString(637, 6785, 0);
		}

		/// <summary>
		/// Returns slot 638, preset to "638".
		/// </summary>
		public static string GetString638()
		{
			return LazyStringTable.StringCache[638] ?? LazyStringTable.LoadString(638, 6785, 0);
		}

		/// <summary>
		/// Returns slot 639, preset to "639".
		/// </summary>
		public static string GetString639()
		{
			return LazyStringTable.StringCache[639] ?? LazyStringTable.LoadString(639, 6785, 0);
		}

		/// <summary>
		/// Returns slot 640, preset to "640".
		/// </summary>
		public static string GetString640()
		{
			return LazyStringTable.StringCache[640] ?? LazyStringTable.LoadString(640, 6785, 0);
		}

		/// <summary>
		/// Returns slot 641, preset to "641".
		/// </summary>
		public static string GetString641()
		{
			return LazyStringTable.StringCache[641] ?? LazyStringTable.LoadString(641, 6785, 0);
		}

		/// <summary>
		/// Returns slot 642, preset to "642".
		/// </summary>
		public static string GetString642()
		{
			return LazyStringTable.StringCache[642] ?? LazyStringTable.LoadString(642, 6785, 0);
		}

		/// <summary>
		/// Returns slot 643, preset to "643".
		/// </summary>
		public static string GetString643()
		{
			return LazyStringTable.StringCache[643] ?? LazyStringTable.LoadString(643, 6785, 0);
		}

		/// <summary>
		/// Returns slot 644, preset to "644".
		/// </summary>
		public static string GetString644()
		{
			return LazyStringTable.StringCache[644] ?? LazyStringTable.LoadString(644, 6785, 0);
		}

		/// <summary>
		/// Returns slot 645, preset to "645".
		/// </summary>
		public static string GetString645()
		{
			return LazyStringTable.StringCache[645] ?? LazyStringTable.LoadString(645, 6785, 0);
		}

		/// <summary>
		/// Returns slot 646, preset to "646".
		/// </summary>
		public static string GetString646()
		{
			return LazyStringTable.StringCache[646] ?? LazyStringTable.LoadString(646, 6785, 0);
		}

		/// <summary>
		/// Returns slot 647, preset to "647".
		/// </summary>
		public static string GetString647()
		{
			return LazyStringTable.StringCache[647] ?? LazyStringTable.LoadString(647, 6785, 0);
		}

		/// <summary>
		/// Returns slot 648, preset to "648".
		/// </summary>
		public static string GetString648()
		{
			return LazyStringTable.StringCache[648] ?? LazyStringTable.LoadString(648, 6785, 0);
		}

		/// <summary>
		/// Returns slot 649, preset to "649".
		/// </summary>
		public static string GetString649()
		{
			return LazyStringTable.StringCache[649] ?? LazyStringTable.LoadString(649, 6785, 0);
		}

		/// <summary>
		/// Returns slot 650, preset to "650".
		/// </summary>
		public static string GetString650()
		{
			return LazyStringTable.StringCache[650] ?? LazyStringTable.LoadString(650, 6785, 0);
		}

		/// <summary>
		/// Returns slot 651, preset to "651".
		/// </summary>
		public static string GetString651()
		{
			return LazyStringTable.StringCache[651] ?? LazyStringTable.LoadString(651, 6785, 0);
		}

		/// <summary>
		/// Returns slot 652, preset to "652".
		/// </summary>
		public static string GetString652()
		{
			return LazyStringTable.StringCache[652] ?? LazyStringTable.LoadString(652, 6785, 0);
		}

		/// <summary>
		/// Returns slot 653, preset to "653".
		/// </summary>
		public static string GetString653()
		{
			return LazyStringTable.StringCache[653] ?? LazyStringTable.LoadString(653, 6785, 0);
		}

		/// <summary>
		/// Returns slot 654, preset to "654".
		/// </summary>
		public static string GetString654()
		{
			return LazyStringTable.StringCache[654] ?? LazyStringTable.LoadString(654, 6785, 0);
		}

		/// <summary>
		/// Returns slot 655, preset to "655".
		/// </summary>
		public static string GetString655()
		{
			return LazyStringTable.StringCache[655] ?? LazyStringTable.LoadString(655, 6785, 0);
		}

		/// <summary>
		/// Returns slot 656, preset to "656".
		/// </summary>
		public static string GetString656()
		{
			return LazyStringTable.StringCache[656] ?? LazyStringTable.LoadString(656, 6785, 0);
		}

		/// <summary>
		/// Returns slot 657, preset to "657".
		/// </summary>
		public static string GetString657()
		{
			return LazyStringTable.StringCache[657] ?? LazyStringTable.LoadString(657, 6785, 0);
		}

		/// <summary>
		/// Returns slot 658, preset to "658".
		/// </summary>
		public static string GetString658()
		{
			return LazyStringTable.StringCache[658] ?? LazyStringTable.LoadString(658, 6785, 0);
		}

		/// <summary>
		/// Returns slot 659, preset to "659".
		/// </summary>
		public static string GetString659()
		{
			return LazyStringTable.StringCache[659] ?? LazyStringTable.LoadString(659, 6785, 0);
		}

		/// <summary>
		/// Returns slot 660, preset to "660".
		/// </summary>
		public static string GetString660()
		{
			return LazyStringTable.StringCache[660] ?? LazyStringTable.LoadString(660, 6785, 0);
		}

		/// <summary>
		/// Returns slot 661, preset to "661".
		/// </summary>
		public static string GetString661()
		{
			return LazyStringTable.StringCache[661] ?? LazyStringTable.LoadString(661, 6785, 0);
		}

		/// <summary>
		/// Returns slot 662, preset to "662".
		/// </summary>
		public static string GetString662()
		{
			return LazyStringTable.StringCache[662] ?? LazyStringTable.LoadString(662, 6785, 0);
		}

		/// <summary>
		/// Returns slot 663, preset to "663".
		/// </summary>
		public static string GetString663()
		{
			return LazyStringTable.StringCache[663] ?? LazyStringTable.LoadString(663, 6785, 0);
		}

		/// <summary>
		/// Returns slot 664, preset to "664".
		/// </summary>
		public static string GetString664()
		{
			return LazyStringTable.StringCache[664] ?? LazyStringTable.LoadString(664, 6785, 0);
		}

		/// <summary>
		/// Returns slot 665, preset to "665".
		/// </summary>
		public static string GetString665()
		{
			return LazyStringTable.StringCache[665] ?? LazyStringTable.LoadString(665, 6785, 0);
		}

		/// <summary>
		/// Returns slot 666, preset to "666".
		/// </summary>
		public static string GetString666()
		{
			return LazyStringTable.StringCache[666] ?? LazyStringTable.LoadString(666, 6785, 0);
		}

		/// <summary>
		/// Returns slot 667, preset to "667".
		/// </summary>
		public static string GetString667()
		{
			return LazyStringTable.StringCache[667] ?? LazyStringTable.LoadString(667, 6785, 0);
		}

		/// <summary>
		/// Returns slot 668, preset to "668".
		/// </summary>
		public static string GetString668()
		{
			return LazyStringTable.StringCache[668] ?? LazyStringTable.LoadString(668, 6785, 0);
		}

		/// <summary>
		/// Returns slot 669, preset to "669".
		/// </summary>
		public static string GetString669()
		{
			return LazyStringTable.StringCache[669] ?? LazyStringTable.LoadString(669, 6785, 0);
		}

		/// <summary>
		/// Returns slot 670, preset to "670".
		/// </summary>
		public static string GetString670()
		{
			return LazyStringTable.StringCache[670] ?? LazyStringTable.LoadString(670, 6785, 0);
		}

		/// <summary>
		/// Returns slot 671, preset to "671".
		/// </summary>
		public static string GetString671()
		{
			return LazyStringTable.StringCache[671] ?? LazyStringTable.LoadString(671, 6785, 0);
		}

		/// <summary>
		/// Returns slot 672, preset to "672".
		/// </summary>
		public static string GetString672()
		{
			return LazyStringTable.StringCache[672] ?? LazyStringTable.LoadString(672, 6785, 0);
		}

		/// <summary>
		/// Returns slot 673, preset to "673".
		/// </summary>
		public static string GetString673()
		{
			return LazyStringTable.StringCache[673] ?? LazyStringTable.LoadString(673, 6785, 0);
		}

		/// <summary>
		/// Returns slot 674, preset to "674".
		/// </summary>
		public static string GetString674()
		{
			return LazyStringTable.StringCache[674] ?? LazyStringTable.LoadString(674, 6785, 0);
		}

		/// <summary>
		/// Returns slot 675, preset to "675".
		/// </summary>
		public static string GetString675()
		{
			return LazyStringTable.StringCache[675] ?? LazyStringTable.LoadString(675, 6785, 0);
		}

		/// <summary>
		/// Returns slot 676, preset to "676".
		/// </summary>
		public static string GetString676()
		{
			return LazyStringTable.StringCache[676] ?? LazyStringTable.LoadString(676, 6785, 0);
		}

		/// <summary>
		/// Returns slot 677, preset to "677".
		/// </summary>
		public static string GetString677()
		{
			return LazyStringTable.StringCache[677] ?? LazyStringTable.LoadString(677, 6785, 0);
		}

		/// <summary>
		/// Returns slot 678, preset to "678".
		/// </summary>
		public static string GetString678()
		{
			return LazyStringTable.StringCache[678] ?? LazyStringTable.LoadString(678, 6785, 0);
		}

		/// <summary>
		/// Returns slot 679, preset to "679".
		/// </summary>
		public static string GetString679()
		{
			return LazyStringTable.StringCache[679] ?? LazyStringTable.LoadString(679, 6785, 0);
		}

		/// <summary>
		/// Returns slot 680, preset to "680".
		/// </summary>
		public static string GetString680()
		{
			return LazyStringTable.StringCache[680] ?? LazyStringTable.LoadString(680, 6785, 0);
		}

		/// <summary>
		/// Returns slot 681, preset to "681".
		/// </summary>
		public static string GetString681()
		{
			return LazyStringTable.StringCache[681] ?? LazyStringTable.LoadString(681, 6785, 0);
		}

		/// <summary>
		/// Returns slot 682, preset to "682".
		/// </summary>
		public static string GetString682()
		{
			return LazyStringTable.StringCache[682] ?? LazyStringTable.LoadString(682, 6785, 0);
		}

		/// <summary>
		/// Returns slot 683, preset to "683".
		/// </summary>
		public static string GetString683()
		{
			return LazyStringTable.StringCache[683] ?? LazyStringTable.LoadString(683, 6785, 0);
		}

		/// <summary>
		/// Returns slot 684, preset to "684".
		/// </summary>
		public static string GetString684()
		{
			return LazyStringTable.StringCache[684] ?? LazyStringTable.LoadString(684, 6785, 0);
		}

		/// <summary>
		/// Returns slot 685, preset to "685".
		/// </summary>
		public static string GetString685()
		{
			return LazyStringTable.StringCache[685] ?? LazyStringTable.LoadString(685, 6785, 0);
		}

		/// <summary>
		/// Returns slot 686, preset to "686".
		/// </summary>
		public static string GetString686()
		{
			return LazyStringTable.StringCache[686] ?? LazyStringTable.LoadString(686, 6785, 0);
		}

		/// <summary>
		/// Returns slot 687, preset to "687".
		/// </summary>
		public static string GetString687()
		{
			return LazyStringTable.StringCache[687] ?? LazyStringTable.LoadString(687, 6785, 0);
		}

		/// <summary>
		/// Returns slot 688, preset to "688".
		/// </summary>
		public static string GetString688()
		{
			return LazyStringTable.StringCache[688] ?? LazyStringTable.LoadString(688, 6785, 0);
		}

		/// <summary>
		/// Returns slot 689, preset to "689".
		/// </summary>
		public static string GetString689()
		{
			return LazyStringTable.StringCache[689] ?? LazyStringTable.LoadString(689, 6785, 0);
		}

		/// <summary>
		/// Returns slot 690, preset to "690".
		/// </summary>
		public static string GetString690()
		{
			return LazyStringTable.StringCache[690] ?? LazyStringTable.LoadString(690, 6785, 0);
		}

		/// <summary>
		/// Returns slot 691, preset to "691".
		/// </summary>
		public static string GetString691()
		{
			return LazyStringTable.StringCache[691] ?? LazyStringTable.LoadString(691, 6785, 0);
		}

		/// <summary>
		/// Returns slot 692, preset to "692".
		/// </summary>
		public static string GetString692()
		{
			return LazyStringTable.StringCache[692] ?? LazyStringTable.LoadString(692, 6785, 0);
		}

		/// <summary>
		/// Returns slot 693, preset to "693".
		/// </summary>
		public static string GetString693()
		{
			return LazyStringTable.StringCache[693] ?? LazyStringTable.LoadString(693, 6785, 0);
		}

		/// <summary>
		/// Returns slot 694, preset to "694".
		/// </summary>
		public static string GetString694()
		{
			return LazyStringTable.StringCache[694] ?? LazyStringTable.LoadString(694, 6785, 0);
		}

		/// <summary>
		/// Returns slot 695, preset to "695".
		/// </summary>
		public static string GetString695()
		{
			return LazyStringTable.StringCache[695] ?? LazyStringTable.LoadString(695, 6785, 0);
		}

		/// <summary>
		/// Returns slot 696, preset to "696".
		/// </summary>
		public static string GetString696()
		{
			return LazyStringTable.StringCache[696] ?? LazyStringTable.LoadString(696, 6785, 0);
		}

		/// <summary>
		/// Returns slot 697, preset to "697".
		/// </summary>
		public static string GetString697()
		{
			return LazyStringTable.StringCache[697] ?? LazyStringTable.LoadString(697, 6785, 0);
		}

		/// <summary>
		/// Returns slot 698, preset to "698".
		/// </summary>
		public static string GetString698()
		{
			return LazyStringTable.StringCache[698] ?? LazyStringTable.LoadString(698, 6785, 0);
		}

		/// <summary>
		/// Returns slot 699, preset to "699".
		/// </summary>
		public static string GetString699()
		{
			return LazyStringTable.StringCache[699] ?? LazyStringTable.LoadString(699, 6785, 0);
		}

		/// <summary>
		/// Returns slot 700, preset to "700".
		/// </summary>
		public static string GetString700()
		{
			return LazyStringTable.StringCache[700] ?? LazyStringTable.LoadString(700, 6785, 0);
		}

		/// <summary>
		/// Returns slot 701, preset to "701".
		/// </summary>
		public static string GetString701()
		{
			return LazyStringTable.StringCache[701] ?? LazyStringTable.LoadString(701, 6785, 0);
		}

		/// <summary>
		/// Returns slot 702, preset to "702".
		/// </summary>
		public static string GetString702()
		{
			return LazyStringTable.StringCache[702] ?? LazyStringTable.LoadString(702, 6785, 0);
		}

		/// <summary>
		/// Returns slot 703, preset to "703".
		/// </summary>
		public static string GetString703()
		{
			return LazyStringTable.StringCache[703] ?? LazyStringTable.LoadString(703, 6785, 0);
		}

		/// <summary>
		/// Returns slot 704, preset to "704".
		/// </summary>
		public static string GetString704()
		{
			return LazyStringTable.StringCache[704] ?? LazyStringTable.LoadString(704, 6785, 0);
		}

		/// <summary>
		/// Returns slot 705, preset to "705".
		/// </summary>
		public static string GetString705()
		{
			return LazyStringTable.StringCache[705] ?? LazyStringTable.LoadString(705, 6785, 0);
		}

		/// <summary>
		/// Returns slot 706, preset to "706".
		/// </summary>
		public static string GetString706()
		{
			return LazyStringTable.StringCache[706] ?? LazyStringTable.LoadString(706, 6785, 0);
		}

		/// <summary>
		/// Returns slot 707, preset to "707".
		/// </summary>
		public static string GetString707()
		{
			return LazyStringTable.StringCache[707] ?? LazyStringTable.LoadString(707, 6785, 0);
		}

		/// <summary>
		/// Returns slot 708, preset to "708".
		/// </summary>
		public static string GetString708()
		{
			return LazyStringTable.StringCache[708] ?? LazyStringTable.LoadString(708, 6785, 0);
		}

		/// <summary>
		/// Returns slot 709, preset to "709".
		/// </summary>
		public static string GetString709()
		{
			return LazyStringTable.StringCache[709] ?? LazyStringTable.LoadString(709, 6785, 0);
		}

		/// <summary>
		/// Returns slot 710, preset to "710".
		/// </summary>
		public static string GetString710()
		{
			return LazyStringTable.StringCache[710] ?? LazyStringTable.LoadString(710, 6785, 0);
		}

		/// <summary>
		/// Returns slot 711, preset to "711".
		/// </summary>
		public static string GetString711()
		{
			return LazyStringTable.StringCache[711] ?? LazyStringTable.LoadString(711, 6785, 0);
		}

		/// <summary>
		/// Returns slot 712, preset to "712".
		/// </summary>
		public static string GetString712()
		{
			return LazyStringTable.StringCache[712] ?? LazyStringTable.LoadString(712, 6785, 0);
		}

		/// <summary>
		/// Returns slot 713, preset to "713".
		/// </summary>
		public static string GetString713()
		{
			return LazyStringTable.StringCache[713] ?? LazyStringTable.LoadString(713, 6785, 0);
		}

		/// <summary>
		/// Returns slot 714, preset to "714".
		/// </summary>
		public static string GetString714()
		{
			return LazyStringTable.StringCache[714] ?? LazyStringTable.LoadString(714, 6785, 0);
		}

		/// <summary>
		/// Returns slot 715, preset to "715".
		/// </summary>
		public static string GetString715()
		{
			return LazyStringTable.StringCache[715] ?? LazyStringTable.LoadString(715, 6785, 0);
		}

		/// <summary>
		/// Returns slot 716, preset to "716".
		/// </summary>
		public static string GetString716()
		{
			return LazyStringTable.StringCache[716] ?? LazyStringTable.LoadString(716, 6785, 0);
		}

		/// <summary>
		/// Returns slot 717, preset to "717".
		/// </summary>
		public static string GetString717()
		{
			return LazyStringTable.StringCache[717] ?? LazyStringTable.LoadString(717, 6785, 0);
		}

		/// <summary>
		/// Returns slot 718, preset to "718".
		/// </summary>
		public static string GetString718()
		{
			return LazyStringTable.StringCache[718] ?? LazyStringTable.LoadString(718, 6785, 0);
		}

		/// <summary>
		/// Returns slot 719, preset to "719".
		/// </summary>
		public static string GetString719()
		{
			return LazyStringTable.StringCache[719] ?? LazyStringTable.LoadString(719, 6785, 0);
		}

		/// <summary>
		/// Returns slot 720, preset to "720".
		/// </summary>
		public static string GetString720()
		{
			return LazyStringTable.StringCache[720] ?? LazyStringTable.LoadString(720, 6785, 0);
		}

		/// <summary>
		/// Returns slot 721, preset to "721".
		/// </summary>
		public static string GetString721()
		{
			return LazyStringTable.StringCache[721] ?? LazyStringTable.LoadString(721, 6785, 0);
		}

		/// <summary>
		/// Returns slot 722, preset to "722".
		/// </summary>
		public static string GetString722()
		{
			return LazyStringTable.StringCache[722] ?? LazyStringTable.LoadString(722, 6785, 0);
		}

		/// <summary>
		/// Returns slot 723, preset to "723".
		/// </summary>
		public static string GetString723()
		{
			return LazyStringTable.StringCache[723] ?? LazyStringTable.LoadString(723, 6785, 0);
		}

		/// <summary>
		/// Returns slot 724, preset to "724".
		/// </summary>
		public static string GetString724()
		{
			return LazyStringTable.StringCache[724] ?? LazyStringTable.LoadString(724, 6785, 0);
		}

		/// <summary>
		/// Returns slot 725, preset to "725".
		/// </summary>
		public static string GetString725()
		{
			return LazyStringTable.StringCache[725] ?? LazyStringTable.LoadString(725, 6785, 0);
		}

		/// <summary>
		/// Returns slot 726, preset to "726".
		/// </summary>
		public static string GetString726()
		{
			return LazyStringTable.StringCache[726] ?? LazyStringTable.LoadString(726, 6785, 0);
		}

		/// <summary>
		/// Returns slot 727, preset to "727".
		/// </summary>
		public static string GetString727()
		{
			return LazyStringTable.StringCache[727] ?? LazyStringTable.LoadString(727, 6785, 0);
		}

		/// <summary>
		/// Returns slot 728, preset to "728".
		/// </summary>
		public static string GetString728()
		{
			return LazyStringTable.StringCache[728] ?? LazyStringTable.LoadString(728, 6785, 0);
		}

		/// <summary>
		/// Returns slot 729, preset to "729".
		/// </summary>
		public static string GetString729()
		{
			return LazyStringTable.StringCache[729] ?? LazyStringTable.LoadString(729, 6785, 0);
		}

		/// <summary>
		/// Returns slot 730, preset to "730".
		/// </summary>
		public static string GetString730()
		{
			return LazyStringTable.StringCache[730] ?? LazyStringTable.LoadString(730, 6785, 0);
		}

		/// <summary>
		/// Returns slot 731, preset to "731".
		/// </summary>
		public static string GetString731()
		{
			return LazyStringTable.StringCache[731] ?? LazyStringTable.LoadString(731, 6785, 0);
		}

		/// <summary>
		/// Returns slot 732, preset to "732".
		/// </summary>
		public static string GetString732()
		{
			return LazyStringTable.StringCache[732] ?? LazyStringTable.LoadString(732, 6785, 0);
		}

		/// <summary>
		/// Returns slot 733, preset to "733".
		/// </summary>
		public static string GetString733()
		{
			return LazyStringTable.StringCache[733] ?? LazyStringTable.LoadString(733, 6785, 0);
		}

		/// <summary>
		/// Returns slot 734, preset to "734".
		/// </summary>
		public static string GetString734()
		{
			return LazyStringTable.StringCache[734] ?? LazyStringTable.LoadString(734, 6785, 0);
		}

		/// <summary>
		/// Returns slot 735, preset to "735".
		/// </summary>
		public static string GetString735()
		{
			return LazyStringTable.StringCache[735] ?? LazyStringTable.LoadString(735, 6785, 0);
		}

		/// <summary>
		/// Returns slot 736, preset to "736".
		/// </summary>
		public static string GetString736()
		{
			return LazyStringTable.StringCache[736] ?? LazyStringTable.LoadString(736, 6785, 0);
		}

		/// <summary>
		/// Returns slot 737, preset to "737".
		/// </summary>
		public static string GetString737()
		{
			return LazyStringTable.StringCache[737] ?? LazyStringTable.LoadString(737, 6785, 0);
		}

		/// <summary>
		/// Returns slot 738, preset to "738".
		/// </summary>
		public static string GetString738()
		{
			return LazyStringTable.StringCache[738] ?? LazyStringTable.LoadString(738, 6785, 0);
		}

		/// <summary>
		/// Returns slot 739, preset to "739".
		/// </summary>
		public static string GetString739()
		{
			return LazyStringTable.StringCache[739] ?? LazyStringTable.LoadString(739, 6785, 0);
		}

		/// <summary>
		/// Returns slot 740, preset to "740".
		/// </summary>
		public static string GetString740()
		{
			return LazyStringTable.StringCache[740] ?? LazyStringTable.LoadString(740, 6785, 0);
		}

		/// <summary>
		/// Returns slot 741, preset to "741".
		/// </summary>
		public static string GetString741()
		{
			return LazyStringTable.StringCache[741] ?? LazyStringTable.LoadString(741, 6785, 0);
		}

		/// <summary>
		/// Returns slot 742, preset to "742".
		/// </summary>
		public static string GetString742()
		{
			return LazyStringTable.StringCache[742] ?? LazyStringTable.LoadString(742, 6785, 0);
		}

		/// <summary>
		/// Returns slot 743, preset to "743".
		/// </summary>
		public static string GetString743()
		{
			return LazyStringTable.StringCache[743] ?? LazyStringTable.LoadString(743, 6785, 0);
		}

		/// <summary>
		/// Returns slot 744, preset to "744".
		/// </summary>
		public static string GetString744()
		{
			return LazyStringTable.StringCache[744] ?? LazyStringTable.LoadString(744, 6785, 0);
		}

		/// <summary>
		/// Returns slot 745, preset to "745".
		/// </summary>
		public static string GetString745()
		{
			return LazyStringTable.StringCache[745] ?? LazyStringTable.LoadString(745, 6785, 0);
		}

		/// <summary>
		/// Returns slot 746, preset to "746".
		/// </summary>
		public static string GetString746()
		{
			return LazyStringTable.StringCache[746] ?? LazyStringTable.LoadString(746, 6785, 0);
		}

		/// <summary>
		/// Returns slot 747, preset to "747".
		/// </summary>
		public static string GetString747()
		{
			return LazyStringTable.StringCache[747] ?? LazyStringTable.LoadString(747, 6785, 0);
		}

		/// <summary>
		/// Returns slot 748, preset to "748".
		/// </summary>
		public static string GetString748()
		{
			return LazyStringTable.StringCache[748] ?? LazyStringTable.LoadString(748, 6785, 0);
		}

		/// <summary>
		/// Returns slot 749, preset to "749".
		/// </summary>
		public static string GetString749()
		{
			return LazyStringTable.StringCache[749] ?? LazyStringTable.LoadString(749, 6785, 0);
		}

		/// <summary>
		/// Returns slot 750, preset to "750".
		/// </summary>
		public static string GetString750()
		{
			return LazyStringTable.StringCache[750] ?? LazyStringTable.LoadString(750, 6785, 0);
		}

		/// <summary>
		/// Returns slot 751, preset to "751".
		/// </summary>
		public static string GetString751()
		{
			return LazyStringTable.StringCache[751] ?? LazyStringTable.LoadString(751, 6785, 0);
		}

		/// <summary>
		/// Returns slot 752, preset to "752".
		/// </summary>
		public static string GetString752()
		{
			return LazyStringTable.StringCache[752] ?? LazyStringTable.LoadString(752, 6785, 0);
		}

		/// <summary>
		/// Returns slot 753, preset to "753".
		/// </summary>
		public static string GetString753()
		{
			return LazyStringTable.StringCache[753] ?? LazyStringTable.LoadString(753, 6785, 0);
		}

		/// <summary>
		/// Returns slot 754, preset to "754".
		/// </summary>
		public static string GetString754()
		{
			return LazyStringTable.StringCache[754] ?? LazyStringTable.LoadString(754, 6785, 0);
		}

		/// <summary>
		/// Returns slot 755, preset to "755".
		/// </summary>
		public static string GetString755()
		{
			return LazyStringTable.StringCache[755] ?? LazyStringTable.LoadString(755, 6785, 0);
		}

		/// <summary>
		/// Returns slot 756, preset to "756".
		/// </summary>
		public static string GetString756()
		{
			return LazyStringTable.StringCache[756] ?? LazyStringTable.LoadString(756, 6785, 0);
		}

		/// <summary>
		/// Returns slot 757, preset to "757".
		/// </summary>
		public static string GetString757()
		{
			return LazyStringTable.StringCache[757] ?? LazyStringTable.LoadString(757, 6785, 0);
		}

		/// <summary>
		/// Returns slot 758, preset to "758".
		/// </summary>
		public static string GetString758()
		{
			return LazyStringTable.StringCache[758] ?? LazyStringTable.LoadString(758, 6785, 0);
		}

		/// <summary>
		/// Returns slot 759, preset to "759".
		/// </summary>
		public static string GetString759()
		{
			return LazyStringTable.StringCache[759] ?? LazyStringTable.LoadString(759, 6785, 0);
		}

		/// <summary>
		/// Returns slot 760, preset to "760".
		/// </summary>
		public static string GetString760()
		{
			return LazyStringTable.StringCache[760] ?? LazyStringTable.LoadString(760, 6785, 0);
		}

		/// <summary>
		/// Returns slot 761, preset to "761".
		/// </summary>
		public static string GetString761()
		{
			return LazyStringTable.StringCache[761] ?? LazyStringTable.LoadString(761, 6785, 0);
		}

		/// <summary>
		/// Returns slot 762, preset to "762".
		/// </summary>
		public static string GetString762()
		{
			return LazyStringTable.StringCache[762] ?? LazyStringTable.LoadString(762, 6785, 0);
		}

		/// <summary>
		/// Returns slot 763, preset to "763".
		/// </summary>
		public static string GetString763()
		{
			return LazyStringTable.StringCache[763] ?? LazyStringTable.LoadString(763, 6785, 0);
		}

		/// <summary>
		/// Returns slot 764, preset to "764".
		/// </summary>
		public static string GetString764()
		{
			return LazyStringTable.StringCache[764] ?? LazyStringTable.LoadString(764, 6785, 0);
		}

		/// <summary>
		/// Returns slot 765, preset to "765".
		/// </summary>
		public static string GetString765()
		{
			return LazyStringTable.StringCache[765] ?? LazyStringTable.LoadString(765, 6785, 0);
		}

		/// <summary>
		/// Returns slot 766, preset to "766".
		/// </summary>
		public static string GetString766()
		{
			return LazyStringTable.StringCache[766] ?? LazyStringTable.LoadString(766, 6785, 0);
		}

		/// <summary>
		/// Returns slot 767, preset to "767".
		/// </summary>
		public static string GetString767()
		{
			return LazyStringTable.StringCache[767] ?? LazyStringTable.LoadString(767, 6785, 0);
		}

		/// <summary>
		/// Returns slot 768, preset to "768".
		/// </summary>
		public static string GetString768()
		{
			return LazyStringTable.StringCache[768] ?? LazyStringTable.LoadString(768, 6785, 0);
		}

		/// <summary>
		/// Returns slot 769, preset to "769".
		/// </summary>
		public static string GetString769()
		{
			return LazyStringTable.StringCache[769] ?? LazyStringTable.LoadString(769, 6785, 0);
		}

		/// <summary>
		/// Returns slot 770, preset to "770".
		/// </summary>
		public static string GetString770()
		{
			return LazyStringTable.StringCache[770] ?? LazyStringTable.LoadString(770, 6785, 0);
		}

		/// <summary>
		/// Returns slot 771, preset to "771".
		/// </summary>
		public static string GetString771()
		{
			return LazyStringTable.StringCache[771] ?? LazyStringTable.LoadString(771, 6785, 0);
		}

		/// <summary>
		/// Returns slot 772, preset to "772".
		/// </summary>
		public static string GetString772()
		{
			return LazyStringTable.StringCache[772] ?? LazyStringTable.LoadString(772, 6785, 0);
		}

		/// <summary>
		/// Returns slot 773, preset to "773".
		/// </summary>
		public static string GetString773()
		{
			return LazyStringTable.StringCache[773] ?? LazyStringTable.LoadString(773, 6785, 0);
		}

		/// <summary>
		/// Returns slot 774, preset to "774".
		/// </summary>
		public static string GetString774()
		{
			return LazyStringTable.StringCache[774] ?? LazyStringTable.LoadString(774, 6785, 0);
		}

		/// <summary>
		/// Returns slot 775, preset to "775".
		/// </summary>
		public static string GetString775()
		{
			return LazyStringTable.StringCache[775] ?? LazyStringTable.LoadString(775, 6785, 0);
		}

		/// <summary>
		/// Returns slot 776, preset to "776".
		/// </summary>
		public static string GetString776()
		{
			return LazyStringTable.StringCache[776] ?? LazyStringTable.LoadString(776, 6785, 0);
		}

		/// <summary>
		/// Returns slot 777, preset to "777".
		/// </summary>
		public static string GetString777()
		{
			return LazyStringTable.StringCache[777] ?? LazyStringTable.LoadString(777, 6785, 0);
		}

		/// <summary>
		/// Returns slot 778, preset to "778".
		/// </summary>
		public static string GetString778()
		{
			return LazyStringTable.StringCache[778] ?? LazyStringTable.LoadString(778, 6785, 0);
		}

		/// <summary>
		/// Returns slot 779, preset to "779".
		/// </summary>
		public static string GetString779()
		{
			return LazyStringTable.StringCache[779] ?? LazyStringTable.LoadString(779, 6785, 0);
		}

		/// <summary>
		/// Returns slot 780, preset to "780".
		/// </summary>
		public static string GetString780()
		{
			return LazyStringTable.StringCache[780] ?? LazyStringTable.LoadString(780, 6785, 0);
		}

		/// <summary>
		/// Returns slot 781, preset to "781".
		/// </summary>
		public static string GetString781()
		{
			return LazyStringTable.StringCache[781] ?? LazyStringTable.LoadString(781, 6785, 0);
		}

		/// <summary>
		/// Returns slot 782, preset to "782".
		/// </summary>
		public static string GetString782()
		{
			return LazyStringTable.StringCache[782] ?? LazyStringTable.LoadString(782, 6785, 0);
		}

		/// <summary>
		/// Returns slot 783, preset to "783".
		/// </summary>
		public static string GetString783()
		{
			return LazyStringTable.StringCache[783] ?? LazyStringTable.LoadString(783, 6785, 0);
		}

		/// <summary>
		/// Returns slot 784, preset to "784".
		/// </summary>
		public static string GetString784()
		{
			return LazyStringTable.StringCache[784] ?? LazyStringTable.LoadString(784, 6785, 0);
		}

		/// <summary>
		/// Returns slot 785, preset to "785".
		/// </summary>
		public static string GetString785()
		{
			return LazyStringTable.StringCache[785] ?? LazyStringTable.LoadString(785, 6785, 0);
		}

		/// <summary>
		/// Returns slot 786, preset to "786".
		/// </summary>
		public static string GetString786()
		{
			return LazyStringTable.StringCache[786] ?? LazyStringTable.LoadString(786, 6785, 0);
		}

		/// <summary>
		/// Returns slot 787, preset to "787".
		/// </summary>
		public static string GetString787()
		{
			return LazyStringTable.StringCache[787] ?? LazyStringTable.LoadString(787, 6785, 0);
		}

		/// <summary>
		/// Returns slot 788, preset to "788".
		/// </summary>
		public static string GetString788()
		{
			return LazyStringTable.StringCache[788] ?? LazyStringTable.LoadString(788, 6785, 0);
		}

		/// <summary>
		/// Returns slot 789, preset to "789".
		/// </summary>
		public static string GetString789()
		{
			return LazyStringTable.StringCache[789] ?? LazyStringTable.LoadString(789, 6785, 0);
		}

		/// <summary>
		/// Returns slot 790, preset to "790".
		/// </summary>
		public static string GetString790()
		{
			return LazyStringTable.StringCache[790] ?? LazyStringTable.LoadString(790, 6785, 0);
		}

		/// <summary>
		/// Returns slot 791, preset to "791".
		/// </summary>
		public static string GetString791()
		{
			return LazyStringTable.StringCache[791] ?? LazyStringTable.LoadString(791, 6785, 0);
		}

		/// <summary>
		/// Returns slot 792, preset to "792".
		/// </summary>
		public static string GetString792()
		{
			return LazyStringTable.StringCache[792] ?? LazyStringTable.LoadString(792, 6785, 0);
		}

		/// <summary>
		/// Returns slot 793, preset to "793".
		/// </summary>
		public static string GetString793()
		{
			return LazyStringTable.StringCache[793] ?? LazyStringTable.LoadString(793, 6785, 0);
		}

		/// <summary>
		/// Returns slot 794, preset to "794".
		/// </summary>
		public static string GetString794()
		{
			return LazyStringTable.StringCache[794] ?? LazyStringTable.LoadString(794, 6785, 0);
		}

		/// <summary>
		/// Returns slot 795, preset to "795".
		/// </summary>
		public static string GetString795()
		{
			return LazyStringTable.StringCache[795] ?? LazyStringTable.LoadString(795, 6785, 0);
		}

		/// <summary>
		/// Returns slot 796, preset to "796".
		/// </summary>
		public static string GetString796()
		{
			return LazyStringTable.StringCache[796] ?? LazyStringTable.LoadString(796, 6785, 0);
		}

		/// <summary>
		/// Returns slot 797, preset to "797".
		/// </summary>
		public static string GetString797()
		{
			return LazyStringTable.StringCache[797] ?? LazyStringTable.LoadString(797, 6785, 0);
		}

		/// <summary>
		/// Returns slot 798, preset to "798".
		/// </summary>
		public static string GetString798()
		{
			return LazyStringTable.StringCache[798] ?? LazyStringTable.LoadString(798, 6785, 0);
		}

		/// <summary>
		/// Returns slot 799, preset to "799".
		/// </summary>
		public static string GetString799()
		{
			return LazyStringTable.StringCache[799] ?? LazyStringTable.LoadString(799, 6785, 0);
		}

		/// <summary>
		/// Returns slot 800, preset to "800".
		/// </summary>
		public static string GetString800()
		{
			return LazyStringTable.StringCache[800] ?? LazyStringTable.LoadString(800, 6785, 0);
		}

		/// <summary>
		/// Returns slot 801, preset to "801".
		/// </summary>
		public static string GetString801()
		{
			return LazyStringTable.StringCache[801] ?? LazyStringTable.LoadString(801, 6785, 0);
		}

		/// <summary>
		/// Returns slot 802, preset to "802".
		/// </summary>
		public static string GetString802()
		{
			return LazyStringTable.StringCache[802] ?? LazyStringTable.LoadString(802, 6785, 0);
		}

		/// <summary>
		/// Returns slot 803, preset to "803".
		/// </summary>
		public static string GetString803()
		{
			return LazyStringTable.StringCache[803] ?? LazyStringTable.LoadString(803, 6785, 0);
		}

		/// <summary>
		/// Returns slot 804, preset to "804".
		/// </summary>
		public static string GetString804()
		{
			return LazyStringTable.StringCache[804] ?? LazyStringTable.LoadString(804, 6785, 0);
		}

		/// <summary>
		/// Returns slot 805, preset to "805".
		/// </summary>
		public static string GetString805()
		{
			return LazyStringTable.StringCache[805] ?? LazyStringTable.LoadString(805, 6785, 0);
		}

		/// <summary>
		/// Returns slot 806, preset to "806".
		/// </summary>
		public static string GetString806()
		{
			return LazyStringTable.StringCache[806] ?? LazyStringTable.LoadString(806, 6785, 0);
		}

		/// <summary>
		/// Returns slot 807, preset to "807".
		/// </summary>
		public static string GetString807()
		{
			return LazyStringTable.StringCache[807] ?? LazyStringTable.LoadString(807, 6785, 0);
		}

		/// <summary>
		/// Returns slot 808, preset to "808".
		/// </summary>
		public static string GetString808()
		{
			return LazyStringTable.StringCache[808] ?? LazyStringTable.LoadString(808, 6785, 0);
		}

		/// <summary>
		/// Returns slot 809, preset to "809".
		/// </summary>
		public static string GetString809()
		{
			return LazyStringTable.StringCache[809] ?? LazyStringTable.LoadString(809, 6785, 0);
		}

		/// <summary>
		/// Returns slot 810, preset to "810".
		/// </summary>
		public static string GetString810()
		{
			return LazyStringTable.StringCache[810] ?? LazyStringTable.LoadString(810, 6785, 0);
		}

		/// <summary>
		/// Returns slot 811, preset to "811".
		/// </summary>
		public static string GetString811()
		{
			return LazyStringTable.StringCache[811] ?? LazyStringTable.LoadString(811, 6785, 0);
		}

		/// <summary>
		/// Returns slot 812, preset to "812".
		/// </summary>
		public static string GetString812()
		{
			return LazyStringTable.StringCache[812] ?? LazyStringTable.LoadString(812, 6785, 0);
		}

		/// <summary>
		/// Returns slot 813, preset to "813".
		/// </summary>
		public static string GetString813()
		{
			return LazyStringTable.StringCache[813] ?? LazyStringTable.LoadString(813, 6785, 0);
		}

		/// <summary>
		/// Returns slot 814, preset to "814".
		/// </summary>
		public static string GetString814()
		{
			return LazyStringTable.StringCache[814] ?? LazyStringTable.LoadString(814, 6785, 0);
		}

		/// <summary>
		/// Returns slot 815, preset to "815".
		/// </summary>
		public static string GetString815()
		{
			return LazyStringTable.StringCache[815] ?? LazyStringTable.LoadString(815, 6785, 0);
		}

		/// <summary>
		/// Returns slot 816, preset to "816".
		/// </summary>
		public static string GetString816()
		{
			return LazyStringTable.StringCache[816] ?? LazyStringTable.LoadString(816, 6785, 0);
		}

		/// <summary>
		/// Returns slot 817, preset to "817".
		/// </summary>
		public static string GetString817()
		{
			return LazyStringTable.StringCache[817] ?? LazyStringTable.LoadString(817, 6785, 0);
		}

		/// <summary>
		/// Returns slot 818, preset to "818".
		/// </summary>
		public static string GetString818()
		{
			return LazyStringTable.StringCache[818] ?? LazyStringTable.LoadString(818, 6785, 0);
		}

		/// <summary>
		/// Returns slot 819, preset to "819".
		/// </summary>
		public static string GetString819()
		{
			return LazyStringTable.StringCache[819] ?? LazyStringTable.LoadString(819, 6785, 0);
		}

		/// <summary>
		/// Returns slot 820, preset to "820".
		/// </summary>
		public static string GetString820()
		{
			return LazyStringTable.StringCache[820] ?? LazyStringTable.LoadString(820, 6785, 0);
		}

		/// <summary>
		/// Returns slot 821, preset to "821".
		/// </summary>
		public static string GetString821()
		{
			return LazyStringTable.StringCache[821] ?? LazyStringTable.LoadString(821, 6785, 0);
		}

		/// <summary>
		/// Returns slot 822, preset to "822".
		/// </summary>
		public static string GetString822()
		{
			return LazyStringTable.StringCache[822] ?? LazyStringTable.LoadString(822, 6785, 0);
		}

		/// <summary>
		/// Returns slot 823, preset to "823".
		/// </summary>
		public static string GetString823()
		{
			return LazyStringTable.StringCache[823] ?? LazyStringTable.LoadString(823, 6785, 0);
		}

		/// <summary>
		/// Returns slot 824, preset to "824".
		/// </summary>
		public static string GetString824()
		{
			return LazyStringTable.StringCache[824] ?? LazyStringTable.LoadString(824, 6785, 0);
		}

		/// <summary>
		/// Returns slot 825, preset to "825".
		/// </summary>
		public static string GetString825()
		{
			return LazyStringTable.StringCache[825] ?? LazyStringTable.LoadString(825, 6785, 0);
		}

		/// <summary>
		/// Returns slot 826, preset to "826".
		/// </summary>
		public static string GetString826()
		{
			return LazyStringTable.StringCache[826] ?? LazyStringTable.LoadString(826, 6785, 0);
		}

		/// <summary>
		/// Returns slot 827, preset to "827".
		/// </summary>
		public static string GetString827()
		{
			return LazyStringTable.StringCache[827] ?? LazyStringTable.LoadString(827, 6785, 0);
		}

		/// <summary>
		/// Returns slot 828, preset to "828".
		/// </summary>
		public static string GetString828()
		{
			return LazyStringTable.StringCache[828] ?? LazyStringTable.LoadString(828, 6785, 0);
		}

		/// <summary>
		/// Returns slot 829, preset to "829".
		/// </summary>
		public static string GetString829()
		{
			return LazyStringTable.StringCache[829] ?? LazyStringTable.LoadString(829, 6785, 0);
		}

		/// <summary>
		/// Returns slot 830, preset to "830".
		/// </summary>
		public static string GetString830()
		{
			return LazyStringTable.StringCache[830] ?? LazyStringTable.LoadString(830, 6785, 0);
		}

		/// <summary>
		/// Returns slot 831, preset to "831".
		/// </summary>
		public static string GetString831()
		{
			return LazyStringTable.StringCache[831] ?? LazyStringTable.LoadString(831, 6785, 0);
		}

		/// <summary>
		/// Returns slot 832, preset to "832".
		/// </summary>
		public static string GetString832()
		{
			return LazyStringTable.StringCache[832] ?? LazyStringTable.LoadString(832, 6785, 0);
		}

		/// <summary>
		/// Returns slot 833, preset to "833".
		/// </summary>
		public static string GetString833()
		{
			return LazyStringTable.StringCache[833] ?? LazyStringTable.LoadString(833, 6785, 0);
		}

		/// <summary>
		/// Returns slot 834, preset to "834".
		/// </summary>
		public static string GetString834()
		{
			return LazyStringTable.StringCache[834] ?? LazyStringTable.LoadString(834, 6785, 0);
		}

		/// <summary>
		/// Returns slot 835, preset to "835".
		/// </summary>
		public static string GetString835()
		{
			return LazyStringTable.StringCache[835] ?? LazyStringTable.LoadString(835, 6785, 0);
		}

		/// <summary>
		/// Returns slot 836, preset to "836".
		/// </summary>
		public static string GetString836()
		{
			return LazyStringTable.StringCache[836] ?? LazyStringTable.LoadString(836, 6785, 0);
		}

		/// <summary>
		/// Returns slot 837, preset to "837".
		/// </summary>
		public static string GetString837()
		{
			return LazyStringTable.StringCache[837] ?? LazyStringTable.LoadString(837, 6785, 0);
		}

		/// <summary>
		/// Returns slot 838, preset to "838".
		/// </summary>
		public static string GetString838()
		{
			return LazyStringTable.StringCache[838] ?? LazyStringTable.LoadString(838, 6785, 0);
		}

		/// <summary>
		/// Returns slot 839, preset to "839".
		/// </summary>
		public static string GetString839()
		{
			return LazyStringTable.StringCache[839] ?? LazyStringTable.LoadString(839, 6785, 0);
		}

		/// <summary>
		/// Returns slot 840, preset to "840".
		/// </summary>
		public static string GetString840()
		{
			return LazyStringTable.StringCache[840] ?? LazyStringTable.LoadString(840, 6785, 0);
		}

		/// <summary>
		/// Returns slot 841, preset to "841".
		/// </summary>
		public static string GetString841()
		{
			return LazyStringTable.StringCache[841] ?? LazyStringTable.LoadString(841, 6785, 0);
		}

		/// <summary>
		/// Returns slot 842, preset to "842".
		/// </summary>
		public static string GetString842()
		{
			return LazyStringTable.StringCache[842] ?? LazyStringTable.LoadString(842, 6785, 0);
		}

		/// <summary>
		/// Returns slot 843, preset to "843".
		/// </summary>
		public static string GetString843()
		{
			return LazyStringTable.StringCache[843] ?? LazyStringTable.LoadString(843, 6785, 0);
		}

		/// <summary>
		/// Returns slot 844, preset to "844".
		/// </summary>
		public static string GetString844()
		{
			return LazyStringTable.StringCache[844] ?? LazyStringTable.LoadString(844, 6785, 0);
		}

		/// <summary>
		/// Returns slot 845, preset to "845".
		/// </summary>
		public static string GetString845()
		{
			return LazyStringTable.StringCache[845] ?? LazyStringTable.LoadString(845, 6785, 0);
		}

		/// <summary>
		/// Returns slot 846, preset to "846".
		/// </summary>
		public static string GetString846()
		{
			return LazyStringTable.StringCache[846] ?? LazyStringTable.LoadString(846, 6785, 0);
		}

		/// <summary>
		/// Returns slot 847, preset to "847".
		/// </summary>
		public static string GetString847()
		{
			return LazyStringTable.StringCache[847] ?? LazyStringTable.LoadString(847, 6785, 0);
		}

		/// <summary>
		/// Returns slot 848, preset to "848".
		/// </summary>
		public static string GetString848()
		{
			return LazyStringTable.StringCache[848] ?? LazyStringTable.LoadString(848, 6785, 0);
		}

		/// <summary>
		/// Returns slot 849, preset to "849".
		/// </summary>
		public static string GetString849()
		{
			return LazyStringTable.StringCache[849] ?? LazyStringTable.LoadString(849, 6785, 0);
		}

		/// <summary>
		/// Returns slot 850, preset to "850".
		/// </summary>
		public static string GetString850()
		{
			return LazyStringTable.StringCache[850] ?? LazyStringTable.LoadString(850, 6785, 0);
		}

		/// <summary>
		/// Returns slot 851, preset to "851".
		/// </summary>
		public static string GetString851()
		{
			return LazyStringTable.StringCache[851] ?? LazyStringTable.LoadString(851, 6785, 0);
		}

		/// <summary>
		/// Returns slot 852, preset to "852".
		/// </summary>
		public static string GetString852()
		{
			return LazyStringTable.StringCache[852] ?? LazyStringTable.LoadString(852, 6785, 0);
		}

		/// <summary>
		/// Returns slot 853, preset to "853".
		/// </summary>
		public static string GetString853()
		{
			return LazyStringTable.StringCache[853] ?? LazyStringTable.LoadString(853, 6785, 0);
		}

		/// <summary>
		/// Returns slot 854, preset to "854".
		/// </summary>
		public static string GetString854()
		{
			return LazyStringTable.StringCache[854] ?? LazyStringTable.LoadString(854, 6785, 0);
		}

		/// <summary>
		/// Returns slot 855, preset to "855".
		/// </summary>
		public static string GetString855()
		{
			return LazyStringTable.StringCache[855] ?? LazyStringTable.LoadString(855, 6785, 0);
		}

		/// <summary>
		/// Returns slot 856, preset to "856".
		/// </summary>
		public static string GetString856()
		{
			return LazyStringTable.StringCache[856] ?? LazyStringTable.LoadString(856, 6785, 0);
		}

		/// <summary>
		/// Returns slot 857, preset to "857".
		/// </summary>
		public static string GetString857()
		{
			return LazyStringTable.StringCache[857] ?? LazyStringTable.LoadString(857, 6785, 0);
		}

		/// <summary>
		/// Returns slot 858, preset to "858".
		/// </summary>
		public static string GetString858()
		{
			return LazyStringTable.StringCache[858] ?? LazyStringTable.LoadString(858, 6785, 0);
		}

		/// <summary>
		/// Returns slot 859, preset to "859".
		/// </summary>
		public static string GetString859()
		{
			return LazyStringTable.StringCache[859] ?? LazyStringTable.LoadString(859, 6785, 0);
		}

		/// <summary>
		/// Returns slot 860, preset to "860".
		/// </summary>
		public static string GetString860()
		{
			return LazyStringTable.StringCache[860] ?? LazyStringTable.LoadString(860, 6785, 0);
		}

		/// <summary>
		/// Returns slot 861, preset to "861".
		/// </summary>
		public static string GetString861()
		{
			return LazyStringTable.StringCache[861] ?? LazyStringTable.LoadString(861, 6785, 0);
		}

		/// <summary>
		/// Returns slot 862, preset to "862".
		/// </summary>
		public static string GetString862()
		{
			return LazyStringTable.StringCache[862] ?? LazyStringTable.LoadString(862, 6785, 0);
		}

		/// <summary>
		/// Returns slot 863, preset to "863".
		/// </summary>
		public static string GetString863()
		{
			return LazyStringTable.StringCache[863] ?? LazyStringTable.LoadString(863, 6785, 0);
		}

		/// <summary>
		/// Returns slot 864, preset to "864".
		/// </summary>
		public static string GetString864()
		{
			return LazyStringTable.StringCache[864] ?? LazyStringTable.LoadString(864, 6785, 0);
		}

		/// <summary>
		/// Returns slot 865, preset to "865".
		/// </summary>
		public static string GetString865()
		{
			return LazyStringTable.StringCache[865] ?? LazyStringTable.LoadString(865, 6785, 0);
		}

		/// <summary>
		/// Returns slot 866, preset to "866".
		/// </summary>
		public static string GetString866()
		{
			return LazyStringTable.StringCache[866] ?? LazyStringTable.LoadString(866, 6785, 0);
		}

		/// <summary>
		/// Returns slot 867, preset to "867".
		/// </summary>
		public static string GetString867()
		{
			return LazyStringTable.StringCache[867] ?? LazyStringTable.LoadString(867, 6785, 0);
		}

		/// <summary>
		/// Returns slot 868, preset to "868".
		/// </summary>
		public static string GetString868()
		{
			return LazyStringTable.StringCache[868] ?? LazyStringTable.LoadString(868, 6785, 0);
		}

		/// <summary>
		/// Returns slot 869, preset to "869".
		/// </summary>
		public static string GetString869()
		{
			return LazyStringTable.StringCache[869] ?? LazyStringTable.LoadString(869, 6785, 0);
		}

		/// <summary>
		/// Returns slot 870, preset to "870".
		/// </summary>
		public static string GetString870()
		{
			return LazyStringTable.StringCache[870] ?? LazyStringTable.LoadString(870, 6785, 0);
		}

		/// <summary>
		/// Returns slot 871, preset to "871".
		/// </summary>
		public static string GetString871()
		{
			return LazyStringTable.StringCache[871] ?? LazyStringTable.LoadString(871, 6785, 0);
		}

		/// <summary>
		/// Returns slot 872, preset to "872".
		/// </summary>
		public static string GetString872()
		{
			return LazyStringTable.StringCache[872] ?? LazyStringTable.LoadString(872, 6785, 0);
		}

		/// <summary>
		/// Returns slot 873, preset to "873".
		/// </summary>
		public static string GetString873()
		{
			return LazyStringTable.StringCache[873] ?? LazyStringTable.LoadString(873, 6785, 0);
		}

		/// <summary>
		/// Returns slot 874, preset to "874".
		/// </summary>
		public static string GetString874()
		{
			return LazyStringTable.StringCache[874] ?? LazyStringTable.LoadString(874, 6785, 0);
		}

		/// <summary>
		/// Returns slot 875, preset to "875".
		/// </summary>
		public static string GetString875()
		{
			return LazyStringTable.StringCache[875] ?? LazyStringTable.LoadString(875, 6785, 0);
		}

		/// <summary>
		/// Returns slot 876, preset to "876".
		/// </summary>
		public static string GetString876()
		{
			return LazyStringTable.StringCache[876] ?? LazyStringTable.LoadString(876, 6785, 0);
		}

		/// <summary>
		/// Returns slot 877, preset to "877".
		/// </summary>
		public static string GetString877()
		{
			return LazyStringTable.StringCache[877] ?? LazyStringTable.LoadString(877, 6785, 0);
		}

		/// <summary>
		/// Returns slot 878, preset to "878".
		/// </summary>
		public static string GetString878()
		{
			return LazyStringTable.StringCache[878] ?? LazyStringTable.LoadString(878, 6785, 0);
		}

		/// <summary>
		/// Returns slot 879, preset to "879".
		/// </summary>
		public static string GetString879()
		{
			return LazyStringTable.StringCache[879] ?? LazyStringTable.LoadString(879, 6785, 0);
		}

		/// <summary>
		/// Returns slot 880, preset to "880".
		/// </summary>
		public static string GetString880()
		{
			return LazyStringTable.StringCache[880] ?? LazyStringTable.LoadString(880, 6785, 0);
		}

		/// <summary>
		/// Returns slot 881, preset to "881".
		/// </summary>
		public static string GetString881()
		{
			return LazyStringTable.StringCache[881] ?? LazyStringTable.LoadString(881, 6785, 0);
		}

		/// <summary>
		/// Returns slot 882, preset to "882".
		/// </summary>
		public static string GetString882()
		{
			return LazyStringTable.StringCache[882] ?? LazyStringTable.LoadString(882, 6785, 0);
		}

		/// <summary>
		/// Returns slot 893, preset to "893".
		/// </summary>
		public static string GetString893()
		{
			return LazyStringTable.StringCache[893] ?? LazyStringTable.LoadString(893, 6785, 0);
		}

		/// <summary>
		/// Returns slot 894, preset to "894".
		/// </summary>
		public static string GetString894()
		{
			return LazyStringTable.StringCache[894] ?? LazyStringTable.LoadString(894, 6785, 0);
		}

		/// <summary>
		/// Returns slot 895, preset to "895".
		/// </summary>
		public static string GetString895()
		{
			return LazyStringTable.StringCache[895] ?? LazyStringTable.LoadString(895, 6785, 0);
		}

		/// <summary>
		/// Returns slot 896, preset to "896".
		/// </summary>
		public static string GetString896()
		{
			return LazyStringTable.StringCache[896] ?? LazyStringTable.LoadString(896, 6785, 0);
		}

		/// <summary>
		/// Returns slot 897, preset to "897".
		/// </summary>
		public static string GetString897()
		{
			return LazyStringTable.StringCache[897] ?? LazyStringTable.LoadString(897, 6785, 0);
		}

		/// <summary>
		/// Returns slot 898, preset to "898".
		/// </summary>
		public static string GetString898()
		{
			return LazyStringTable.StringCache[898] ?? LazyStringTable.LoadString(898, 6785, 0);
		}

		/// <summary>
		/// Returns slot 899, preset to "899".
		/// </summary>
		public static string GetString899()
		{
			return LazyStringTable.StringCache[899] ?? LazyStringTable.LoadString(899, 6785, 0);
		}

		/// <summary>
		/// Returns slot 900, preset to "900".
		/// </summary>
		public static string GetString900()
		{
			return LazyStringTable.StringCache[900] ?? LazyStringTable.LoadString(900, 6785, 0);
		}

		/// <summary>
		/// Returns slot 901, preset to "901".
		/// </summary>
		public static string GetString901()
		{
			return LazyStringTable.StringCache[901] ?? LazyStringTable.LoadString(901, 6785, 0);
		}

		/// <summary>
		/// Returns slot 902, preset to "902".
		/// </summary>
		public static string GetString902()
		{
			return LazyStringTable.StringCache[902] ?? LazyStringTable.LoadString(902, 6785, 0);
		}

		/// <summary>
		/// Returns slot 903, preset to "903".
		/// </summary>
		public static string GetString903()
		{
			return LazyStringTable.StringCache[903] ?? LazyStringTable.LoadString(903, 6785, 0);
		}

		/// <summary>
		/// Returns slot 904, preset to "904".
		/// </summary>
		public static string GetString904()
		{
			return LazyStringTable.StringCache[904] ?? LazyStringTable.LoadString(904, 6785, 0);
		}

		/// <summary>
		/// Returns slot 905, preset to "905".
		/// </summary>
		public static string GetString905()
		{
			return LazyStringTable.StringCache[905] ?? LazyStringTable.LoadString(905, 6785, 0);
		}

		/// <summary>
		/// Returns slot 906, preset to "906".
		/// </summary>
		public static string GetString906()
		{
			return LazyStringTable.StringCache[906] ?? LazyStringTable.LoadString(906, 6785, 0);
		}

		/// <summary>
		/// Returns slot 907, preset to "907".
		/// </summary>
		public static string GetString907()
		{
			return LazyStringTable.StringCache[907] ?? LazyStringTable.LoadString(907, 6785, 0);
		}

		/// <summary>
		/// Returns slot 908, preset to "908".
		/// </summary>
		public static string GetString908()
		{
			return LazyStringTable.StringCache[908] ?? LazyStringTable.LoadString(908, 6785, 0);
		}

		/// <summary>
		/// Returns slot 909, preset to "909".
		/// </summary>
		public static string GetString909()
		{
			return LazyStringTable.StringCache[909] ?? LazyStringTable.LoadString(909, 6785, 0);
		}

		/// <summary>
		/// Returns slot 910, preset to "910".
		/// </summary>
		public static string GetString910()
		{
			return LazyStringTable.StringCache[910] ?? LazyStringTable.LoadString(910, 6785, 0);
		}

		/// <summary>
		/// Returns slot 911, preset to "911".
		/// </summary>
		public static string GetString911()
		{
			return LazyStringTable.StringCache[911] ?? LazyStringTable.LoadString(911, 6785, 0);
		}

		/// <summary>
		/// Returns slot 912, preset to "912".
		/// </summary>
		public static string GetString912()
		{
			return LazyStringTable.StringCache[912] ?? LazyStringTable.LoadString(912, 6785, 0);
		}

		/// <summary>
		/// Returns slot 913, preset to "913".
		/// </summary>
		public static string GetString913()
		{
			return LazyStringTable.StringCache[913] ?? LazyStringTable.LoadString(913, 6785, 0);
		}

		/// <summary>
		/// Returns slot 914, preset to "914".
		/// </summary>
		public static string GetString914()
		{
			return LazyStringTable.StringCache[914] ?? LazyStringTable.LoadString(914, 6785, 0);
		}

		/// <summary>
		/// Returns slot 915, preset to "915".
		/// </summary>
		public static string GetString915()
		{
			return LazyStringTable.StringCache[915] ?? LazyStringTable.LoadString(915, 6785, 0);
		}

		/// <summary>
		/// Returns slot 916, preset to "916".
		/// </summary>
		public static string GetString916()
		{
			return LazyStringTable.StringCache[916] ?? LazyStringTable.LoadString(916, 6785, 0);
		}

		/// <summary>
		/// Returns slot 917, preset to "917".
		/// </summary>
		public static string GetString917()
		{
			return LazyStringTable.StringCache[917] ?? LazyStringTable.LoadString(917, 6785, 0);
		}

		/// <summary>
		/// Returns slot 918, preset to "918".
		/// </summary>
		public static string GetString918()
		{
			return LazyStringTable.StringCache[918] ?? LazyStringTable.LoadString(918, 6785, 0);
		}

		/// <summary>
		/// Returns slot 919, preset to "919".
		/// </summary>
		public static string GetString919()
		{
			return LazyStringTable.StringCache[919] ?? LazyStringTable.LoadString(919, 6785, 0);
		}

		/// <summary>
		/// Returns slot 920, preset to "920".
		/// </summary>
		public static string GetString920()
		{
			return LazyStringTable.StringCache[920] ?? LazyStringTable.LoadString(920, 6785, 0);
		}

		/// <summary>
		/// Returns slot 921, preset to "921".
		/// </summary>
		public static string GetString921()
		{
			return LazyStringTable.StringCache[921] ?? LazyStringTable.LoadString(921, 6785, 0);
		}

		/// <summary>
		/// Returns slot 922, preset to "922".
		/// </summary>
		public static string GetString922()
		{
			return LazyStringTable.StringCache[922] ?? LazyStringTable.LoadString(922, 6785, 0);
		}

		/// <summary>
		/// Returns slot 923, preset to "923".
		/// </summary>
		public static string GetString923()
		{
			return LazyStringTable.StringCache[923] ?? LazyStringTable.LoadString(923, 6785, 0);
		}

		/// <summary>
		/// Returns slot 924, preset to "924".
		/// </summary>
		public static string GetString924()
		{
			return LazyStringTable.StringCache[924] ?? LazyStringTable.LoadString(924, 6785, 0);
		}

		/// <summary>
		/// Returns slot 925, preset to "925".
		/// </summary>
		public static string GetString925()
		{
			return LazyStringTable.StringCache[925] ?? LazyStringTable.LoadString(925, 6785, 0);
		}

		/// <summary>
		/// Returns slot 926, preset to "926".
		/// </summary>
		public static string GetString926()
		{
			return LazyStringTable.StringCache[926] ?? LazyStringTable.LoadString(926, 6785, 0);
		}

		/// <summary>
		/// Returns slot 927, preset to "927".
		/// </summary>
		public static string GetString927()
		{
			return LazyStringTable.StringCache[927] ?? LazyStringTable.LoadString(927, 6785, 0);
		}

		/// <summary>
		/// Returns slot 928, preset to "928".
		/// </summary>
		public static string GetString928()
		{
			return LazyStringTable.StringCache[928] ?? LazyStringTable.LoadString(928, 6785, 0);
		}

		/// <summary>
		/// Returns slot 929, preset to "929".
		/// </summary>
		public static string GetString929()
		{
			return LazyStringTable.StringCache[929] ?? LazyStringTable.LoadString(929, 6785, 0);
		}

		/// <summary>
		/// Returns slot 930, preset to "930".
		/// </summary>
		public static string GetString930()
		{
			return LazyStringTable.StringCache[930] ?? LazyStringTable.LoadString(930, 6785, 0);
		}

		/// <summary>
		/// Returns slot 931, preset to "931".
		/// </summary>
		public static string GetString931()
		{
			return LazyStringTable.StringCache[931] ?? LazyStringTable.LoadString(931, 6785, 0);
		}

		/// <summary>
		/// Returns slot 932, preset to "932".
		/// </summary>
		public static string GetString932()
		{
			return LazyStringTable.StringCache[932] ?? LazyStringTable.LoadString(932, 6785, 0);
		}

		/// <summary>
		/// Returns slot 933, preset to "933".
		/// </summary>
		public static string GetString933()
		{
			return LazyStringTable.StringCache[933] ?? LazyStringTable.LoadString(933, 6785, 0);
		}

		/// <summary>
		/// Returns slot 934, preset to "934".
		/// </summary>
		public static string GetString934()
		{
			return LazyStringTable.StringCache[934] ?? LazyStringTable.LoadString(934, 6785, 0);
		}

		/// <summary>
		/// Returns slot 935, preset to "935".
		/// </summary>
		public static string GetString935()
		{
			return LazyStringTable.StringCache[935] ?? LazyStringTable.LoadString(935, 6785, 0);
		}

		/// <summary>
		/// Returns slot 936, preset to "936".
		/// </summary>
		public static string GetString936()
		{
			return LazyStringTable.StringCache[936] ?? LazyStringTable.LoadString(936, 6785, 0);
		}

		/// <summary>
		/// Returns slot 937, preset to "937".
		/// </summary>
		public static string GetString937()
		{
			return LazyStringTable.StringCache[937] ?? LazyStringTable.LoadString(937, 6785, 0);
		}

		/// <summary>
		/// Returns slot 938, preset to "938".
		/// </summary>
		public static string GetString938()
		{
			return LazyStringTable.StringCache[938] ?? LazyStringTable.LoadString(938, 6785, 0);
		}

		/// <summary>
		/// Returns slot 939, preset to "939".
		/// </summary>
		public static string GetString939()
		{
			return LazyStringTable.StringCache[939] ?? LazyStringTable.LoadString(939, 6785, 0);
		}

		/// <summary>
		/// Returns slot 940, preset to "940".
		/// </summary>
		public static string GetString940()
		{
			return LazyStringTable.StringCache[940] ?? LazyStringTable.LoadString(940, 6785, 0);
		}

		/// <summary>
		/// Returns slot 941, preset to "941".
		/// </summary>
		public static string GetString941()
		{
			return LazyStringTable.StringCache[941] ?? LazyStringTable.LoadString(941, 6785, 0);
		}

		/// <summary>
		/// Returns slot 942, preset to "942".
		/// </summary>
		public static string GetString942()
		{
			return LazyStringTable.StringCache[942] ?? LazyStringTable.LoadString(942, 6785, 0);
		}

		/// <summary>
		/// Returns slot 943, preset to "943".
		/// </summary>
		public static string GetString943()
		{
			return LazyStringTable.StringCache[943] ?? LazyStringTable.LoadString(943, 6785, 0);
		}

		/// <summary>
		/// Returns slot 944, preset to "944".
		/// </summary>
		public static string GetString944()
		{
			return LazyStringTable.StringCache[944] ?? LazyStringTable.LoadString(944, 6785, 0);
		}

		/// <summary>
		/// Returns slot 945, preset to "945".
		/// </summary>
		public static string GetString945()
		{
			return LazyStringTable.StringCache[945] ?? LazyStringTable.LoadString(945, 6785, 0);
		}

		/// <summary>
		/// Returns slot 946, preset to "946".
		/// </summary>
		public static string GetString946()
		{
			return LazyStringTable.StringCache[946] ?? LazyStringTable.LoadString(946, 6785, 0);
		}

		/// <summary>
		/// Returns slot 947, preset to "947".
		/// </summary>
		public static string GetString947()
		{
			return LazyStringTable.StringCache[947] ?? LazyStringTable.LoadString(947, 6785, 0);
		}

		/// <summary>
		/// Returns slot 948, preset to "948".
		/// </summary>
		public static string GetString948()
		{
			return LazyStringTable.StringCache[948] ?? LazyStringTable.LoadString(948, 6785, 0);
		}

		/// <summary>
		/// Returns slot 949, preset to "949".
		/// </summary>
		public static string GetString949()
		{
			return LazyStringTable.StringCache[949] ?? LazyStringTable.LoadString(949, 6785, 0);
		}

		/// <summary>
		/// Returns slot 950, preset to "950".
		/// </summary>
		public static string GetString950()
		{
			return LazyStringTable.StringCache[950] ?? LazyStringTable.LoadString(950, 6785, 0);
		}

		/// <summary>
		/// Returns slot 951, preset to "951".
		/// </summary>
		public static string GetString951()
		{
			return LazyStringTable.StringCache[951] ?? LazyStringTable.LoadString(951, 6785, 0);
		}

		/// <summary>
		/// Returns slot 952, preset to "952".
		/// </summary>
		public static string GetString952()
		{
			return LazyStringTable.StringCache[952] ?? LazyStringTable.LoadString(952, 6785, 0);
		}

		/// <summary>
		/// Returns slot 953, preset to "953".
		/// </summary>
		public static string GetString953()
		{
			return LazyStringTable.StringCache[953] ?? LazyStringTable.LoadString(953, 6785, 0);
		}

		/// <summary>
		/// Returns slot 954, preset to "954".
		/// </summary>
		public static string GetString954()
		{
			return LazyStringTable.StringCache[954] ?? LazyStringTable.LoadString(954, 6785, 0);
		}

		/// <summary>
		/// Returns slot 955, preset to "955".
		/// </summary>
		public static string GetString955()
		{
			return LazyStringTable.StringCache[955] ?? LazyStringTable.LoadString(955, 6785, 0);
		}

		/// <summary>
		/// Returns slot 956, preset to "956".
		/// </summary>
		public static string GetString956()
		{
			return LazyStringTable.StringCache[956] ?? LazyStringTable.LoadString(956, 6785, 0);
		}

		/// <summary>
		/// Returns slot 957, preset to "957".
		/// </summary>
		public static string GetString957()
		{
			return LazyStringTable.StringCache[957] ?? LazyStringTable.LoadString(957, 6785, 0);
		}

		/// <summary>
		/// Returns slot 958, preset to "958".
		/// </summary>
		public static string GetString958()
		{
			return LazyStringTable.StringCache[958] ?? LazyStringTable.LoadString(958, 6785, 0);
		}

		/// <summary>
		/// Returns slot 959, preset to "959".
		/// </summary>
		public static string GetString959()
		{
			return LazyStringTable.StringCache[959] ?? LazyStringTable.LoadString(959, 6785, 0);
		}

		/// <summary>
		/// Returns slot 960, preset to "960".
		/// </summary>
		public static string GetString960()
		{
			return LazyStringTable.StringCache[960] ?? LazyStringTable.LoadString(960, 6785, 0);
		}

		/// <summary>
		/// Returns slot 961, preset to "961".
		/// </summary>
		public static string GetString961()
		{
			return LazyStringTable.StringCache[961] ?? LazyStringTable.LoadString(961, 6785, 0);
		}

		/// <summary>
		/// Returns slot 962, preset to "962".
		/// </summary>
		public static string GetString962()
		{
			return LazyStringTable.StringCache[962] ?? LazyStringTable.LoadString(962, 6785, 0);
		}

		/// <summary>
		/// Returns slot 963, preset to "963".
		/// </summary>
		public static string GetString963()
		{
			return LazyStringTable.StringCache[963] ?? LazyStringTable.LoadString(963, 6785, 0);
		}

		/// <summary>
		/// Returns slot 964, preset to "964".
		/// </summary>
		public static string GetString964()
		{
			return LazyStringTable.StringCache[964] ?? LazyStringTable.LoadString(964, 6785, 0);
		}

		/// <summary>
		/// Returns slot 965, preset to "965".
		/// </summary>
		public static string GetString965()
		{
			return LazyStringTable.StringCache[965] ?? LazyStringTable.LoadString(965, 6785, 0);
		}

		/// <summary>
		/// Returns slot 966, preset to "966".
		/// </summary>
		public static string GetString966()
		{
			return LazyStringTable.StringCache[966] ?? LazyStringTable.LoadString(966, 6785, 0);
		}

		/// <summary>
		/// Returns slot 967, preset to "967".
		/// </summary>
		public static string GetString967()
		{
			return LazyStringTable.StringCache[967] ?? LazyStringTable.LoadString(967, 6785, 0);
		}

		/// <summary>
		/// Returns slot 968, preset to "968".
		/// </summary>
		public static string GetString968()
		{
			return LazyStringTable.StringCache[968] ?? LazyStringTable.LoadString(968, 6785, 0);
		}

		/// <summary>
		/// Returns slot 969, preset to "969".
		/// </summary>
		public static string GetString969()
		{
			return LazyStringTable.StringCache[969] ?? LazyStringTable.LoadString(969, 6785, 0);
		}

		/// <summary>
		/// Returns slot 970, preset to "970".
		/// </summary>
		public static string GetString970()
		{
			return LazyStringTable.StringCache[970] ?? LazyStringTable.LoadString(970, 6785, 0);
		}

		/// <summary>
		/// Returns slot 971, preset to "971".
		/// </summary>
		public static string GetString971()
		{
			return LazyStringTable.StringCache[971] ?? LazyStringTable.LoadString(971, 6785, 0);
		}

		/// <summary>
		/// Returns slot 972, preset to "972".
		/// </summary>
		public static string GetString972()
		{
			return LazyStringTable.StringCache[972] ?? LazyStringTable.LoadString(972, 6785, 0);
		}

		/// <summary>
		/// Returns slot 973, preset to "973".
		/// </summary>
		public static string GetString973()
		{
			return LazyStringTable.StringCache[973] ?? LazyStringTable.LoadString(973, 6785, 0);
		}

		/// <summary>
		/// Returns slot 974, preset to "974".
		/// </summary>
		public static string GetString974()
		{
			return LazyStringTable.StringCache[974] ?? LazyStringTable.LoadString(974, 6785, 0);
		}

		/// <summary>
		/// Returns slot 975, preset to "975".
		/// </summary>
		public static string GetString975()
		{
			return LazyStringTable.StringCache[975] ?? LazyStringTable.LoadString(975, 6785, 0);
		}

		/// <summary>
		/// Returns slot 976, preset to "976".
		/// </summary>
		public static string GetString976()
		{
			return LazyStringTable.StringCache[976] ?? LazyStringTable.LoadString(976, 6785, 0);
		}

		/// <summary>
		/// Returns slot 977, preset to "977".
		/// </summary>
		public static string GetString977()
		{
			return LazyStringTable.StringCache[977] ?? LazyStringTable.LoadString(977, 6785, 0);
		}

		/// <summary>
		/// Returns slot 978, preset to "978".
		/// </summary>
		public static string GetString978()
		{
			return LazyStringTable.StringCache[978] ?? LazyStringTable.LoadString(978, 6785, 0);
		}

		/// <summary>
		/// Returns slot 979, preset to "979".
		/// </summary>
		public static string GetString979()
		{
			return LazyStringTable.StringCache[979] ?? LazyStringTable.LoadString(979, 6785, 0);
		}

		/// <summary>
		/// Returns slot 980, preset to "980".
		/// </summary>
		public static string GetString980()
		{
			return LazyStringTable.StringCache[980] ?? LazyStringTable.LoadString(980, 6785, 0);
		}

		/// <summary>
		/// Returns slot 981, preset to "981".
		/// </summary>
		public static string GetString981()
		{
			return LazyStringTable.StringCache[981] ?? LazyStringTable.LoadString(981, 6785, 0);
		}

		/// <summary>
		/// Returns slot 982, preset to "982".
		/// </summary>
		public static string GetString982()
		{
			return LazyStringTable.StringCache[982] ?? LazyStringTable.LoadString(982, 6785, 0);
		}

		/// <summary>
		/// Returns slot 983, preset to "983".
		/// </summary>
		public static string GetString983()
		{
			return LazyStringTable.StringCache[983] ?? LazyStringTable.LoadString(983, 6785, 0);
		}

		/// <summary>
		/// Returns slot 984, preset to "984".
		/// </summary>
		public static string GetString984()
		{
			return LazyStringTable.StringCache[984] ?? LazyStringTable.LoadString(984, 6785, 0);
		}

		/// <summary>
		/// Returns slot 985, preset to "985".
		/// </summary>
		public static string GetString985()
		{
			return LazyStringTable.StringCache[985] ?? LazyStringTable.LoadString(985, 6785, 0);
		}

		/// <summary>
		/// Returns slot 986, preset to "986".
		/// </summary>
		public static string GetString986()
		{
			return LazyStringTable.StringCache[986] ?? LazyStringTable.LoadString(986, 6785, 0);
		}

		/// <summary>
		/// Returns slot 987, preset to "987".
		/// </summary>
		public static string GetString987()
		{
			return LazyStringTable.StringCache[987] ?? LazyStringTable.LoadString(987, 6785, 0);
		}

		/// <summary>
		/// Returns slot 988, preset to "988".
		/// </summary>
		public static string GetString988()
		{
			return LazyStringTable.StringCache[988] ?? LazyStringTable.LoadString(988, 6785, 0);
		}

		/// <summary>
		/// Returns slot 989, preset to "989".
		/// </summary>
		public static string GetString989()
		{
			return LazyStringTable.StringCache[989] ?? LazyStringTable.LoadString(989, 6785, 0);
		}

		/// <summary>
		/// Returns slot 990, preset to "990".
		/// </summary>
		public static string GetString990()
		{
			return LazyStringTable.StringCache[990] ?? LazyStringTable.LoadString(990, 6785, 0);
		}

		/// <summary>
		/// Returns slot 991, preset to "991".
		/// </summary>
		public static string GetString991()
		{
			return LazyStringTable.StringCache[991] ?? LazyStringTable.LoadString(991, 6785, 0);
		}

		/// <summary>
		/// Returns slot 992, preset to "992".
		/// </summary>
		public static string GetString992()
		{
			return LazyStringTable.StringCache[992] ?? LazyStringTable.LoadString(992, 6785, 0);
		}

		/// <summary>
		/// Returns slot 993, preset to "993".
		/// </summary>
		public static string GetString993()
		{
			return LazyStringTable.StringCache[993] ?? LazyStringTable.LoadString(993, 6785, 0);
		}

		/// <summary>
		/// Returns slot 994, preset to "994".
		/// </summary>
		public static string GetString994()
		{
			return LazyStringTable.StringCache[994] ?? LazyStringTable.LoadString(994, 6785, 0);
		}

		/// <summary>
		/// Returns slot 995, preset to "995".
		/// </summary>
		public static string GetString995()
		{
			return LazyStringTable.StringCache[995] ?? LazyStringTable.LoadString(995, 6785, 0);
		}

		/// <summary>
		/// Returns slot 996, preset to "996".
		/// </summary>
		public static string GetString996()
		{
			return LazyStringTable.StringCache[996] ?? LazyStringTable.LoadString(996, 6785, 0);
		}

		/// <summary>
		/// Returns slot 997, preset to "997".
		/// </summary>
		public static string GetString997()
		{
			return LazyStringTable.StringCache[997] ?? LazyStringTable.LoadString(997, 6785, 0);
		}

		/// <summary>
		/// Returns slot 998, preset to "998".
		/// </summary>
		public static string GetString998()
		{
			return LazyStringTable.StringCache[998] ?? LazyStringTable.LoadString(998, 6785, 0);
		}

		/// <summary>
		/// Returns slot 999, preset to "999".
		/// </summary>
		public static string GetString999()
		{
			return LazyStringTable.StringCache[999] ?? LazyStringTable.LoadString(999, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1000, preset to "1000".
		/// </summary>
		public static string GetString1000()
		{
			return LazyStringTable.StringCache[1000] ?? LazyStringTable.LoadString(1000, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1001, preset to "1001".
		/// </summary>
		public static string GetString1001()
		{
			return LazyStringTable.StringCache[1001] ?? LazyStringTable.LoadString(1001, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1002, preset to "1002".
		/// </summary>
		public static string GetString1002()
		{
			return LazyStringTable.StringCache[1002] ?? LazyStringTable.LoadString(1002, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1003, preset to "1003".
		/// </summary>
		public static string GetString1003()
		{
			return LazyStringTable.StringCache[1003] ?? LazyStringTable.LoadString(1003, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1004, preset to "1004".
		/// </summary>
		public static string GetString1004()
		{
			return LazyStringTable.StringCache[1004] ?? LazyStringTable.LoadString(1004, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1005, preset to "1005".
		/// </summary>
		public static string GetString1005()
		{
			return LazyStringTable.StringCache[1005] ?? LazyStringTable.LoadString(1005, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1006, preset to "1006".
		/// </summary>
		public static string GetString1006()
		{
			return LazyStringTable.StringCache[1006] ?? LazyStringTable.LoadString(1006, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1007, preset to "1007".
		/// </summary>
		public static string GetString1007()
		{
			return LazyStringTable.StringCache[1007] ?? LazyStringTable.LoadString(1007, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1008, preset to "1008".
		/// </summary>
		public static string GetString1008()
		{
			return LazyStringTable.StringCache[1008] ?? LazyStringTable.LoadString(1008, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1009, preset to "1009".
		/// </summary>
		public static string GetString1009()
		{
			return LazyStringTable.StringCache[1009] ?? LazyStringTable.LoadString(1009, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1010, preset to "1010".
		/// </summary>
		public static string GetString1010()
		{
			return LazyStringTable.StringCache[1010] ?? LazyStringTable.LoadString(1010, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1011, preset to "1011".
		/// </summary>
		public static string GetString1011()
		{
			return LazyStringTable.StringCache[1011] ?? LazyStringTable.LoadString(1011, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1012, preset to "1012".
		/// </summary>
		public static string GetString1012()
		{
			return LazyStringTable.StringCache[1012] ?? LazyStringTable.LoadString(1012, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1013, preset to "1013".
		/// </summary>
		public static string GetString1013()
		{
			return LazyStringTable.StringCache[1013] ?? LazyStringTable.LoadString(1013, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1014, preset to "1014".
		/// </summary>
		public static string GetString1014()
		{
			return LazyStringTable.StringCache[1014] ?? LazyStringTable.LoadString(1014, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1015, preset to "1015".
		/// </summary>
		public static string GetString1015()
		{
			return LazyStringTable.StringCache[1015] ?? LazyStringTable.LoadString(1015, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1016, preset to "1016".
		/// </summary>
		public static string GetString1016()
		{
			return LazyStringTable.StringCache[1016] ?? LazyStringTable.LoadString(1016, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1017, preset to "1017".
		/// </summary>
		public static string GetString1017()
		{
			return LazyStringTable.StringCache[1017] ?? LazyStringTable.LoadString(1017, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1018, preset to "1018".
		/// </summary>
		public static string GetString1018()
		{
			return LazyStringTable.StringCache[1018] ?? LazyStringTable.LoadString(1018, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1019, preset to "1019".
		/// </summary>
		public static string GetString1019()
		{
			return LazyStringTable.StringCache[1019] ?? LazyStringTable.LoadString(1019, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1020, preset to "1020".
		/// </summary>
		public static string GetString1020()
		{
			return LazyStringTable.StringCache[1020] ?? LazyStringTable.LoadString(1020, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1021, preset to "1021".
		/// </summary>
		public static string GetString1021()
		{
			return LazyStringTable.StringCache[1021] ?? LazyStringTable.LoadString(1021, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1022, preset to "1022".
		/// </summary>
		public static string GetString1022()
		{
			return LazyStringTable.StringCache[1022] ?? LazyStringTable.LoadString(1022, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1023, preset to "1023".
		/// </summary>
		public static string GetString1023()
		{
			return LazyStringTable.StringCache[1023] ?? LazyStringTable.LoadString(1023, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1024, preset to "1024".
		/// </summary>
		public static string GetString1024()
		{
			return LazyStringTable.StringCache[1024] ?? LazyStringTable.LoadString(1024, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1025, preset to "1025".
		/// </summary>
		public static string GetString1025()
		{
			return LazyStringTable.StringCache[1025] ?? LazyStringTable.LoadString(1025, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1026, preset to "1026".
		/// </summary>
		public static string GetString1026()
		{
			return LazyStringTable.StringCache[1026] ?? LazyStringTable.LoadString(1026, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1027, preset to "1027".
		/// </summary>
		public static string GetString1027()
		{
			return LazyStringTable.StringCache[1027] ?? LazyStringTable.LoadString(1027, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1028, preset to "1028".
		/// </summary>
		public static string GetString1028()
		{
			return LazyStringTable.StringCache[1028] ?? LazyStringTable.LoadString(1028, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1029, preset to "1029".
		/// </summary>
		public static string GetString1029()
		{
			return LazyStringTable.StringCache[1029] ?? LazyStringTable.LoadString(1029, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1030, preset to "1030".
		/// </summary>
		public static string GetString1030()
		{
			return LazyStringTable.StringCache[1030] ?? LazyStringTable.LoadString(1030, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1031, preset to "1031".
		/// </summary>
		public static string GetString1031()
		{
			return LazyStringTable.StringCache[1031] ?? LazyStringTable.LoadString(1031, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1032, preset to "1032".
		/// </summary>
		public static string GetString1032()
		{
			return LazyStringTable.StringCache[1032] ?? LazyStringTable.LoadString(1032, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1033, preset to "1033".
		/// </summary>
		public static string GetString1033()
		{
			return LazyStringTable.StringCache[1033] ?? LazyStringTable.LoadString(1033, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1034, preset to "1034".
		/// </summary>
		public static string GetString1034()
		{
			return LazyStringTable.StringCache[1034] ?? LazyStringTable.LoadString(1034, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1035, preset to "1035".
		/// </summary>
		public static string GetString1035()
		{
			return LazyStringTable.StringCache[1035] ?? LazyStringTable.LoadString(1035, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1036, preset to "1036".
		/// </summary>
		public static string GetString1036()
		{
			return LazyStringTable.StringCache[1036] ?? LazyStringTable.LoadString(1036, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1037, preset to "1037".
		/// </summary>
		public static string GetString1037()
		{
			return LazyStringTable.StringCache[1037] ?? LazyStringTable.LoadString(1037, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1038, preset to "1038".
		/// </summary>
		public static string GetString1038()
		{
			return LazyStringTable.StringCache[1038] ?? LazyStringTable.LoadString(1038, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1039, preset to "1039".
		/// </summary>
		public static string GetString1039()
		{
			return LazyStringTable.StringCache[1039] ?? LazyStringTable.LoadString(1039, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1040, preset to "1040".
		/// </summary>
		public static string GetString1040()
		{
			return LazyStringTable.StringCache[1040] ?? LazyStringTable.LoadString(1040, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1041, preset to "1041".
		/// </summary>
		public static string GetString1041()
		{
			return LazyStringTable.StringCache[1041] ?? LazyStringTable.LoadString(1041, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1042, preset to "1042".
		/// </summary>
		public static string GetString1042()
		{
			return LazyStringTable.StringCache[1042] ?? LazyStringTable.LoadString(1042, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1043, preset to "1043".
		/// </summary>
		public static string GetString1043()
		{
			return LazyStringTable.StringCache[1043] ?? LazyStringTable.LoadString(1043, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1044, preset to "1044".
		/// </summary>
		public static string GetString1044()
		{
			return LazyStringTable.StringCache[1044] ?? LazyStringTable.LoadString(1044, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1045, preset to "1045".
		/// </summary>
		public static string GetString1045()
		{
			return LazyStringTable.StringCache[1045] ?? LazyStringTable.LoadString(1045, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1046, preset to "1046".
		/// </summary>
		public static string GetString1046()
		{
			return LazyStringTable.StringCache[1046] ?? LazyStringTable.LoadString(1046, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1047, preset to "1047".
		/// </summary>
		public static string GetString1047()
		{
			return LazyStringTable.StringCache[1047] ?? LazyStringTable.LoadString(1047, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1048, preset to "1048".
		/// </summary>
		public static string GetString1048()
		{
			return LazyStringTable.StringCache[1048] ?? LazyStringTable.LoadString(1048, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1049, preset to "1049".
		/// </summary>
		public static string GetString1049()
		{
			return LazyStringTable.StringCache[1049] ?? LazyStringTable.LoadString(1049, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1050, preset to "1050".
		/// </summary>
		public static string GetString1050()
		{
			return LazyStringTable.StringCache[1050] ?? LazyStringTable.LoadString(1050, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1051, preset to "1051".
		/// </summary>
		public static string GetString1051()
		{
			return LazyStringTable.StringCache[1051] ?? LazyStringTable.LoadString(1051, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1052, preset to "1052".
		/// </summary>
		public static string GetString1052()
		{
			return LazyStringTable.StringCache[1052] ?? LazyStringTable.LoadString(1052, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1053, preset to "1053".
		/// </summary>
		public static string GetString1053()
		{
			return LazyStringTable.StringCache[1053] ?? LazyStringTable.LoadString(1053, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1054, preset to "1054".
		/// </summary>
		public static string GetString1054()
		{
			return LazyStringTable.StringCache[1054] ?? LazyStringTable.LoadString(1054, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1055, preset to "1055".
		/// </summary>
		public static string GetString1055()
		{
			return LazyStringTable.StringCache[1055] ?? LazyStringTable.LoadString(1055, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1056, preset to "1056".
		/// </summary>
		public static string GetString1056()
		{
			return LazyStringTable.StringCache[1056] ?? LazyStringTable.LoadString(1056, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1057, preset to "1057".
		/// </summary>
		public static string GetString1057()
		{
			return LazyStringTable.StringCache[1057] ?? LazyStringTable.LoadString(1057, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1058, preset to "1058".
		/// </summary>
		public static string GetString1058()
		{
			return LazyStringTable.StringCache[1058] ?? LazyStringTable.LoadString(1058, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1059, preset to "1059".
		/// </summary>
		public static string GetString1059()
		{
			return LazyStringTable.StringCache[1059] ?? LazyStringTable.LoadString(1059, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1060, preset to "1060".
		/// </summary>
		public static string GetString1060()
		{
			return LazyStringTable.StringCache[1060] ?? LazyStringTable.LoadString(1060, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1061, preset to "1061".
		/// </summary>
		public static string GetString1061()
		{
			return LazyStringTable.StringCache[1061] ?? LazyStringTable.LoadString(1061, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1062, preset to "1062".
		/// </summary>
		public static string GetString1062()
		{
			return LazyStringTable.StringCache[1062] ?? LazyStringTable.LoadString(1062, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1063, preset to "1063".
		/// </summary>
		public static string GetString1063()
		{
			return LazyStringTable.StringCache[1063] ?? LazyStringTable.LoadString(1063, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1064, preset to "1064".
		/// </summary>
		public static string GetString1064()
		{
			return LazyStringTable.StringCache[1064] ?? LazyStringTable.LoadString(1064, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1065, preset to "1065".
		/// </summary>
		public static string GetString1065()
		{
			return LazyStringTable.StringCache[1065] ?? LazyStringTable.LoadString(1065, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1066, preset to "1066".
		/// </summary>
		public static string GetString1066()
		{
			return LazyStringTable.StringCache[1066] ?? LazyStringTable.LoadString(1066, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1067, preset to "1067".
		/// </summary>
		public static string GetString1067()
		{
			return LazyStringTable.StringCache[1067] ?? LazyStringTable.LoadString(1067, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1068, preset to "1068".
		/// </summary>
		public static string GetString1068()
		{
			return LazyStringTable.StringCache[1068] ?? LazyStringTable.LoadString(1068, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1069, preset to "1069".
		/// </summary>
		public static string GetString1069()
		{
			return LazyStringTable.StringCache[1069] ?? LazyStringTable.LoadString(1069, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1070, preset to "1070".
		/// </summary>
		public static string GetString1070()
		{
			return LazyStringTable.StringCache[1070] ?? LazyStringTable.LoadString(1070, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1071, preset to "1071".
		/// </summary>
		public static string GetString1071()
		{
			return LazyStringTable.StringCache[1071] ?? LazyStringTable.LoadString(1071, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1072, preset to "1072".
		/// </summary>
		public static string GetString1072()
		{
			return LazyStringTable.StringCache[1072] ?? LazyStringTable.LoadString(1072, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1073, preset to "1073".
		/// </summary>
		public static string GetString1073()
		{
			return LazyStringTable.StringCache[1073] ?? LazyStringTable.LoadString(1073, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1074, preset to "1074".
		/// </summary>
		public static string GetString1074()
		{
			return LazyStringTable.StringCache[1074] ?? LazyStringTable.LoadString(1074, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1075, preset to "1075".
		/// </summary>
		public static string GetString1075()
		{
			return LazyStringTable.StringCache[1075] ?? LazyStringTable.LoadString(1075, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1076, preset to "1076".
		/// </summary>
		public static string GetString1076()
		{
			return LazyStringTable.StringCache[1076] ?? LazyStringTable.LoadString(1076, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1077, preset to "1077".
		/// </summary>
		public static string GetString1077()
		{
			return LazyStringTable.StringCache[1077] ?? LazyStringTable.LoadString(1077, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1078, preset to "1078".
		/// </summary>
		public static string GetString1078()
		{
			return LazyStringTable.StringCache[1078] ?? LazyStringTable.LoadString(1078, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1079, preset to "1079".
		/// </summary>
		public static string GetString1079()
		{
			return LazyStringTable.StringCache[1079] ?? LazyStringTable.LoadString(1079, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1080, preset to "1080".
		/// </summary>
		public static string GetString1080()
		{
			return LazyStringTable.StringCache[1080] ?? LazyStringTable.LoadString(1080, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1081, preset to "1081".
		/// </summary>
		public static string GetString1081()
		{
			return LazyStringTable.StringCache[1081] ?? LazyStringTable.LoadString(1081, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1082, preset to "1082".
		/// </summary>
		public static string GetString1082()
		{
			return LazyStringTable.StringCache[1082] ?? LazyStringTable.LoadString(1082, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1083, preset to "1083".
		/// </summary>
		public static string GetString1083()
		{
			return LazyStringTable.StringCache[1083] ?? LazyStringTable.LoadString(1083, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1084, preset to "1084".
		/// </summary>
		public static string GetString1084()
		{
			return LazyStringTable.StringCache[1084] ?? LazyStringTable.LoadString(1084, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1085, preset to "1085".
		/// </summary>
		public static string GetString1085()
		{
			return LazyStringTable.StringCache[1085] ?? LazyStringTable.LoadString(1085, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1086, preset to "1086".
		/// </summary>
		public static string GetString1086()
		{
			return LazyStringTable.StringCache[1086] ?? LazyStringTable.LoadString(1086, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1087, preset to "1087".
		/// </summary>
		public static string GetString1087()
		{
			return LazyStringTable.StringCache[1087] ?? LazyStringTable.LoadString(1087, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1088, preset to "1088".
		/// </summary>
		public static string GetString1088()
		{
			return LazyStringTable.StringCache[1088] ?? LazyStringTable.LoadString(1088, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1089, preset to "1089".
		/// </summary>
		public static string GetString1089()
		{
			return LazyStringTable.StringCache[1089] ?? LazyStringTable.LoadString(1089, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1090, preset to "1090".
		/// </summary>
		public static string GetString1090()
		{
			return LazyStringTable.StringCache[1090] ?? LazyStringTable.LoadString(1090, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1091, preset to "1091".
		/// </summary>
		public static string GetString1091()
		{
			return LazyStringTable.StringCache[1091] ?? LazyStringTable.LoadString(1091, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1092, preset to "1092".
		/// </summary>
		public static string GetString1092()
		{
			return LazyStringTable.StringCache[1092] ?? LazyStringTable.LoadString(1092, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1093, preset to "1093".
		/// </summary>
		public static string GetString1093()
		{
			return LazyStringTable.StringCache[1093] ?? LazyStringTable.LoadString(1093, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1094, preset to "1094".
		/// </summary>
		public static string GetString1094()
		{
			return LazyStringTable.StringCache[1094] ?? LazyStringTable.LoadString(1094, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1095, preset to "1095".
		/// </summary>
		public static string GetString1095()
		{
			return LazyStringTable.StringCache[1095] ?? LazyStringTable.LoadString(1095, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1096, preset to "1096".
		/// </summary>
		public static string GetString1096()
		{
			return LazyStringTable.StringCache[1096] ?? LazyStringTable.LoadString(1096, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1097, preset to "1097".
		/// </summary>
		public static string GetString1097()
		{
			return LazyStringTable.StringCache[1097] ?? LazyStringTable.LoadString(1097, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1098, preset to "1098".
		/// </summary>
		public static string GetString1098()
		{
			return LazyStringTable.StringCache[1098] ?? LazyStringTable.LoadString(1098, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1099, preset to "1099".
		/// </summary>
		public static string GetString1099()
		{
			return LazyStringTable.StringCache[1099] ?? LazyStringTable.LoadString(1099, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1100, preset to "1100".
		/// </summary>
		public static string GetString1100()
		{
			return LazyStringTable.StringCache[1100] ?? LazyStringTable.LoadString(1100, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1101, preset to "1101".
		/// </summary>
		public static string GetString1101()
		{
			return LazyStringTable.StringCache[1101] ?? LazyStringTable.LoadString(1101, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1102, preset to "1102".
		/// </summary>
		public static string GetString1102()
		{
			return LazyStringTable.StringCache[1102] ?? LazyStringTable.LoadString(1102, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1103, preset to "1103".
		/// </summary>
		public static string GetString1103()
		{
			return LazyStringTable.StringCache[1103] ?? LazyStringTable.LoadString(1103, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1104, preset to "1104".
		/// </summary>
		public static string GetString1104()
		{
			return LazyStringTable.StringCache[1104] ?? LazyStringTable.LoadString(1104, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1105, preset to "1105".
		/// </summary>
		public static string GetString1105()
		{
			return LazyStringTable.StringCache[1105] ?? LazyStringTable.LoadString(1105, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1106, preset to "1106".
		/// </summary>
		public static string GetString1106()
		{
			return LazyStringTable.StringCache[1106] ?? LazyStringTable.LoadString(1106, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1107, preset to "1107".
		/// </summary>
		public static string GetString1107()
		{
			return LazyStringTable.StringCache[1107] ?? LazyStringTable.LoadString(1107, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1108, preset to "1108".
		/// </summary>
		public static string GetString1108()
		{
			return LazyStringTable.StringCache[1108] ?? LazyStringTable.LoadString(1108, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1109, preset to "1109".
		/// </summary>
		public static string GetString1109()
		{
			return LazyStringTable.StringCache[1109] ?? LazyStringTable.LoadString(1109, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1110, preset to "1110".
		/// </summary>
		public static string GetString1110()
		{
			return LazyStringTable.StringCache[1110] ?? LazyStringTable.LoadString(1110, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1111, preset to "1111".
		/// </summary>
		public static string GetString1111()
		{
			return LazyStringTable.StringCache[1111] ?? LazyStringTable.LoadString(1111, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1112, preset to "1112".
		/// </summary>
		public static string GetString1112()
		{
			return LazyStringTable.StringCache[1112] ?? LazyStringTable.LoadString(1112, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1113, preset to "1113".
		/// </summary>
		public static string GetString1113()
		{
			return LazyStringTable.StringCache[1113] ?? LazyStringTable.LoadString(1113, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1114, preset to "1114".
		/// </summary>
		public static string GetString1114()
		{
			return LazyStringTable.StringCache[1114] ?? LazyStringTable.LoadString(1114, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1115, preset to "1115".
		/// </summary>
		public static string GetString1115()
		{
			return LazyStringTable.StringCache[1115] ?? LazyStringTable.LoadString(1115, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1116, preset to "1116".
		/// </summary>
		public static string GetString1116()
		{
			return LazyStringTable.StringCache[1116] ?? LazyStringTable.LoadString(1116, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1117, preset to "1117".
		/// </summary>
		public static string GetString1117()
		{
			return LazyStringTable.StringCache[1117] ?? LazyStringTable.LoadString(1117, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1118, preset to "1118".
		/// </summary>
		public static string GetString1118()
		{
			return LazyStringTable.StringCache[1118] ?? LazyStringTable.LoadString(1118, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1119, preset to "1119".
		/// </summary>
		public static string GetString1119()
		{
			return LazyStringTable.StringCache[1119] ?? LazyStringTable.LoadString(1119, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1120, preset to "1120".
		/// </summary>
		public static string GetString1120()
		{
			return LazyStringTable.StringCache[1120] ?? LazyStringTable.LoadString(1120, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1121, preset to "1121".
		/// </summary>
		public static string GetString1121()
		{
			return LazyStringTable.StringCache[1121] ?? LazyStringTable.LoadString(1121, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1122, preset to "1122".
		/// </summary>
		public static string GetString1122()
		{
			return LazyStringTable.StringCache[1122] ?? LazyStringTable.LoadString(1122, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1123, preset to "1123".
		/// </summary>
		public static string GetString1123()
		{
			return LazyStringTable.StringCache[1123] ?? LazyStringTable.LoadString(1123, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1124, preset to "1124".
		/// </summary>
		public static string GetString1124()
		{
			return LazyStringTable.StringCache[1124] ?? LazyStringTable.LoadString(1124, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1125, preset to "1125".
		/// </summary>
		public static string GetString1125()
		{
			return LazyStringTable.StringCache[1125] ?? LazyStringTable.LoadString(1125, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1126, preset to "1126".
		/// </summary>
		public static string GetString1126()
		{
			return LazyStringTable.StringCache[1126] ?? LazyStringTable.LoadString(1126, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1127, preset to "1127".
		/// </summary>
		public static string GetString1127()
		{
			return LazyStringTable.StringCache[1127] ?? LazyStringTable.LoadString(1127, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1128, preset to "1128".
		/// </summary>
		public static string GetString1128()
		{
			return LazyStringTable.StringCache[1128] ?? LazyStringTable.LoadString(1128, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1129, preset to "1129".
		/// </summary>
		public static string GetString1129()
		{
			return LazyStringTable.StringCache[1129] ?? LazyStringTable.LoadString(1129, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1130, preset to "1130".
		/// </summary>
		public static string GetString1130()
		{
			return LazyStringTable.StringCache[1130] ?? LazyStringTable.LoadString(1130, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1131, preset to "1131".
		/// </summary>
		public static string GetString1131()
		{
			return LazyStringTable.StringCache[1131] ?? LazyStringTable.LoadString(1131, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1132, preset to "1132".
		/// </summary>
		public static string GetString1132()
		{
			return LazyStringTable.StringCache[1132] ?? LazyStringTable.LoadString(1132, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1133, preset to "1133".
		/// </summary>
		public static string GetString1133()
		{
			return LazyStringTable.StringCache[1133] ?? LazyStringTable.LoadString(1133, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1134, preset to "1134".
		/// </summary>
		public static string GetString1134()
		{
			return LazyStringTable.StringCache[1134] ?? LazyStringTable.LoadString(1134, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1135, preset to "1135".
		/// </summary>
		public static string GetString1135()
		{
			return LazyStringTable.StringCache[1135] ?? LazyStringTable.LoadString(1135, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1136, preset to "1136".
		/// </summary>
		public static string GetString1136()
		{
			return LazyStringTable.StringCache[1136] ?? LazyStringTable.LoadString(1136, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1137, preset to "1137".
		/// </summary>
		public static string GetString1137()
		{
			return LazyStringTable.StringCache[1137] ?? LazyStringTable.LoadString(1137, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1138, preset to "1138".
		/// </summary>
		public static string GetString1138()
		{
			return LazyStringTable.StringCache[1138] ?? LazyStringTable.LoadString(1138, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1139, preset to "1139".
		/// </summary>
		public static string GetString1139()
		{
			return LazyStringTable.StringCache[1139] ?? LazyStringTable.LoadString(1139, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1140, preset to "1140".
		/// </summary>
		public static string GetString1140()
		{
			return LazyStringTable.StringCache[1140] ?? LazyStringTable.LoadString(1140, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1141, preset to "1141".
		/// </summary>
		public static string GetString1141()
		{
			return LazyStringTable.StringCache[1141] ?? LazyStringTable.LoadString(1141, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1142, preset to "1142".
		/// </summary>
		public static string GetString1142()
		{
			return LazyStringTable.StringCache[1142] ?? LazyStringTable.LoadString(1142, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1143, preset to "1143".
		/// </summary>
		public static string GetString1143()
		{
			return LazyStringTable.StringCache[1143] ?? LazyStringTable.LoadString(1143, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1144, preset to "1144".
		/// </summary>
		public static string GetString1144()
		{
			return LazyStringTable.StringCache[1144] ?? LazyStringTable.LoadString(1144, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1145, preset to "1145".
		/// </summary>
		public static string GetString1145()
		{
			return LazyStringTable.StringCache[1145] ?? LazyStringTable.LoadString(1145, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1146, preset to "1146".
		/// </summary>
		public static string GetString1146()
		{
			return LazyStringTable.StringCache[1146] ?? LazyStringTable.LoadString(1146, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1147, preset to "1147".
		/// </summary>
		public static string GetString1147()
		{
			return LazyStringTable.StringCache[1147] ?? LazyStringTable.LoadString(1147, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1148, preset to "1148".
		/// </summary>
		public static string GetString1148()
		{
			return LazyStringTable.StringCache[1148] ?? LazyStringTable.LoadString(1148, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1149, preset to "1149".
		/// </summary>
		public static string GetString1149()
		{
			return LazyStringTable.StringCache[1149] ?? LazyStringTable.LoadString(1149, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1150, preset to "1150".
		/// </summary>
		public static string GetString1150()
		{
			return LazyStringTable.StringCache[1150] ?? LazyStringTable.LoadString(1150, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1151, preset to "1151".
		/// </summary>
		public static string GetString1151()
		{
			return LazyStringTable.StringCache[1151] ?? LazyStringTable.LoadString(1151, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1152, preset to "1152".
		/// </summary>
		public static string GetString1152()
		{
			return LazyStringTable.StringCache[1152] ?? LazyStringTable.LoadString(1152, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1153, preset to "1153".
		/// </summary>
		public static string GetString1153()
		{
			return LazyStringTable.StringCache[1153] ?? LazyStringTable.LoadString(1153, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1154, preset to "1154".
		/// </summary>
		public static string GetString1154()
		{
			return LazyStringTable.StringCache[1154] ?? LazyStringTable.LoadString(1154, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1155, preset to "1155".
		/// </summary>
		public static string GetString1155()
		{
			return LazyStringTable.StringCache[1155] ?? LazyStringTable.LoadString(1155, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1156, preset to "1156".
		/// </summary>
		public static string GetString1156()
		{
			return LazyStringTable.StringCache[1156] ?? LazyStringTable.LoadString(1156, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1157, preset to "1157".
		/// </summary>
		public static string GetString1157()
		{
			return LazyStringTable.StringCache[1157] ?? LazyStringTable.LoadString(1157, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1158, preset to "1158".
		/// </summary>
		public static string GetString1158()
		{
			return LazyStringTable.StringCache[1158] ?? LazyStringTable.LoadString(1158, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1159, preset to "1159".
		/// </summary>
		public static string GetString1159()
		{
			return LazyStringTable.StringCache[1159] ?? LazyStringTable.LoadString(1159, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1160, preset to "1160".
		/// </summary>
		public static string GetString1160()
		{
			return LazyStringTable.StringCache[1160] ?? LazyStringTable.LoadString(1160, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1161, preset to "1161".
		/// </summary>
		public static string GetString1161()
		{
			return LazyStringTable.StringCache[1161] ?? LazyStringTable.LoadString(1161, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1162, preset to "1162".
		/// </summary>
		public static string GetString1162()
		{
			return LazyStringTable.StringCache[1162] ?? LazyStringTable.LoadString(1162, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1163, preset to "1163".
		/// </summary>
		public static string GetString1163()
		{
			return LazyStringTable.StringCache[1163] ?? LazyStringTable.LoadString(1163, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1164, preset to "1164".
		/// </summary>
		public static string GetString1164()
		{
			return LazyStringTable.StringCache[1164] ?? LazyStringTable.LoadString(1164, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1165, preset to "1165".
		/// </summary>
		public static string GetString1165()
		{
			return LazyStringTable.StringCache[1165] ?? LazyStringTable.LoadString(1165, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1166, preset to "1166".
		/// </summary>
		public static string GetString1166()
		{
			return LazyStringTable.StringCache[1166] ?? LazyStringTable.LoadString(1166, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1167, preset to "1167".
		/// </summary>
		public static string GetString1167()
		{
			return LazyStringTable.StringCache[1167] ?? LazyStringTable.LoadString(1167, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1168, preset to "1168".
		/// </summary>
		public static string GetString1168()
		{
			return LazyStringTable.StringCache[1168] ?? LazyStringTable.LoadString(1168, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1169, preset to "1169".
		/// </summary>
		public static string GetString1169()
		{
			return LazyStringTable.StringCache[1169] ?? LazyStringTable.LoadString(1169, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1170, preset to "1170".
		/// </summary>
		public static string GetString1170()
		{
			return LazyStringTable.StringCache[1170] ?? LazyStringTable.LoadString(1170, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1171, preset to "1171".
		/// </summary>
		public static string GetString1171()
		{
			return LazyStringTable.StringCache[1171] ?? LazyStringTable.LoadString(1171, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1172, preset to "1172".
		/// </summary>
		public static string GetString1172()
		{
			return LazyStringTable.StringCache[1172] ?? LazyStringTable.LoadString(1172, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1173, preset to "1173".
		/// </summary>
		public static string GetString1173()
		{
			return LazyStringTable.StringCache[1173] ?? LazyStringTable.LoadString(1173, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1174, preset to "1174".
		/// </summary>
		public static string GetString1174()
		{
			return LazyStringTable.StringCache[1174] ?? LazyStringTable.LoadString(1174, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1175, preset to "1175".
		/// </summary>
		public static string GetString1175()
		{
			return LazyStringTable.StringCache[1175] ?? LazyStringTable.LoadString(1175, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1176, preset to "1176".
		/// </summary>
		public static string GetString1176()
		{
			return LazyStringTable.StringCache[1176] ?? LazyStringTable.LoadString(1176, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1177, preset to "1177".
		/// </summary>
		public static string GetString1177()
		{
			return LazyStringTable.StringCache[1177] ?? LazyStringTable.LoadString(1177, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1178, preset to "1178".
		/// </summary>
		public static string GetString1178()
		{
			return LazyStringTable.StringCache[1178] ?? LazyStringTable.LoadString(1178, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1179, preset to "1179".
		/// </summary>
		public static string GetString1179()
		{
			return LazyStringTable.StringCache[1179] ?? LazyStringTable.LoadString(1179, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1180, preset to "1180".
		/// </summary>
		public static string GetString1180()
		{
			return LazyStringTable.StringCache[1180] ?? LazyStringTable.LoadString(1180, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1181, preset to "1181".
		/// </summary>
		public static string GetString1181()
		{
			return LazyStringTable.StringCache[1181] ?? LazyStringTable.LoadString(1181, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1182, preset to "1182".
		/// </summary>
		public static string GetString1182()
		{
			return LazyStringTable.StringCache[1182] ?? LazyStringTable.LoadString(1182, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1183, preset to "1183".
		/// </summary>
		public static string GetString1183()
		{
			return LazyStringTable.StringCache[1183] ?? LazyStringTable.LoadString(1183, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1184, preset to "1184".
		/// </summary>
		public static string GetString1184()
		{
			return LazyStringTable.StringCache[1184] ?? LazyStringTable.LoadString(1184, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1185, preset to "1185".
		/// </summary>
		public static string GetString1185()
		{
			return LazyStringTable.StringCache[1185] ?? LazyStringTable.LoadString(1185, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1186, preset to "1186".
		/// </summary>
		public static string GetString1186()
		{
			return LazyStringTable.StringCache[1186] ?? LazyStringTable.LoadString(1186, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1187, preset to "1187".
		/// </summary>
		public static string GetString1187()
		{
			return LazyStringTable.StringCache[1187] ?? LazyStringTable.LoadString(1187, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1188, preset to "1188".
		/// </summary>
		public static string GetString1188()
		{
			return LazyStringTable.StringCache[1188] ?? LazyStringTable.LoadString(1188, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1189, preset to "1189".
		/// </summary>
		public static string GetString1189()
		{
			return LazyStringTable.StringCache[1189] ?? LazyStringTable.LoadString(1189, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1190, preset to "1190".
		/// </summary>
		public static string GetString1190()
		{
			return LazyStringTable.StringCache[1190] ?? LazyStringTable.LoadString(1190, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1191, preset to "1191".
		/// </summary>
		public static string GetString1191()
		{
			return LazyStringTable.StringCache[1191] ?? LazyStringTable.LoadString(1191, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1192, preset to "1192".
		/// </summary>
		public static string GetString1192()
		{
			return LazyStringTable.StringCache[1192] ?? LazyStringTable.LoadString(1192, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1193, preset to "1193".
		/// </summary>
		public static string GetString1193()
		{
			return LazyStringTable.StringCache[1193] ?? LazyStringTable.LoadString(1193, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1194, preset to "1194".
		/// </summary>
		public static string GetString1194()
		{
			return LazyStringTable.StringCache[1194] ?? LazyStringTable.LoadString(1194, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1195, preset to "1195".
		/// </summary>
		public static string GetString1195()
		{
			return LazyStringTable.StringCache[1195] ?? LazyStringTable.LoadString(1195, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1196, preset to "1196".
		/// </summary>
		public static string GetString1196()
		{
			return LazyStringTable.StringCache[1196] ?? LazyStringTable.LoadString(1196, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1197, preset to "1197".
		/// </summary>
		public static string GetString1197()
		{
			return LazyStringTable.StringCache[1197] ?? LazyStringTable.LoadString(1197, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1198, preset to "1198".
		/// </summary>
		public static string GetString1198()
		{
			return LazyStringTable.StringCache[1198] ?? LazyStringTable.LoadString(1198, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1199, preset to "1199".
		/// </summary>
		public static string GetString1199()
		{
			return LazyStringTable.StringCache[1199] ?? LazyStringTable.LoadString(1199, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1200, preset to "1200".
		/// </summary>
		public static string GetString1200()
		{
			return LazyStringTable.StringCache[1200] ?? LazyStringTable.LoadString(1200, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1201, preset to "1201".
		/// </summary>
		public static string GetString1201()
		{
			return LazyStringTable.StringCache[1201] ?? LazyStringTable.LoadString(1201, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1202, preset to "1202".
		/// </summary>
		public static string GetString1202()
		{
			return LazyStringTable.StringCache[1202] ?? LazyStringTable.LoadString(1202, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1203, preset to "1203".
		/// </summary>
		public static string GetString1203()
		{
			return LazyStringTable.StringCache[1203] ?? LazyStringTable.LoadString(1203, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1204, preset to "1204".
		/// </summary>
		public static string GetString1204()
		{
			return LazyStringTable.StringCache[1204] ?? LazyStringTable.LoadString(1204, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1205, preset to "1205".
		/// </summary>
		public static string GetString1205()
		{
			return LazyStringTable.StringCache[1205] ?? LazyStringTable.LoadString(1205, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1206, preset to "1206".
		/// </summary>
		public static string GetString1206()
		{
			return LazyStringTable.StringCache[1206] ?? LazyStringTable.LoadString(1206, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1207, preset to "1207".
		/// </summary>
		public static string GetString1207()
		{
			return LazyStringTable.StringCache[1207] ?? LazyStringTable.LoadString(1207, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1208, preset to "1208".
		/// </summary>
		public static string GetString1208()
		{
			return LazyStringTable.StringCache[1208] ?? LazyStringTable.LoadString(1208, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1209, preset to "1209".
		/// </summary>
		public static string GetString1209()
		{
			return LazyStringTable.StringCache[1209] ?? LazyStringTable.LoadString(1209, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1210, preset to "1210".
		/// </summary>
		public static string GetString1210()
		{
			return LazyStringTable.StringCache[1210] ?? LazyStringTable.LoadString(1210, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1211, preset to "1211".
		/// </summary>
		public static string GetString1211()
		{
			return LazyStringTable.StringCache[1211] ?? LazyStringTable.LoadString(1211, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1212, preset to "1212".
		/// </summary>
		public static string GetString1212()
		{
			return LazyStringTable.StringCache[1212] ?? LazyStringTable.LoadString(1212, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1213, preset to "1213".
		/// </summary>
		public static string GetString1213()
		{
			return LazyStringTable.StringCache[1213] ?? LazyStringTable.LoadString(1213, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1214, preset to "1214".
		/// </summary>
		public static string GetString1214()
		{
			return LazyStringTable.StringCache[1214] ?? LazyStringTable.LoadString(1214, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1215, preset to "1215".
		/// </summary>
		public static string GetString1215()
		{
			return LazyStringTable.StringCache[1215] ?? LazyStringTable.LoadString(1215, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1216, preset to "1216".
		/// </summary>
		public static string GetString1216()
		{
			return LazyStringTable.StringCache[1216] ?? LazyStringTable.LoadString(1216, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1217, preset to "1217".
		/// </summary>
		public static string GetString1217()
		{
			return LazyStringTable.StringCache[1217] ?? LazyStringTable.LoadString(1217, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1218, preset to "1218".
		/// </summary>
		public static string GetString1218()
		{
			return LazyStringTable.StringCache[1218] ?? LazyStringTable.LoadString(1218, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1219, preset to "1219".
		/// </summary>
		public static string GetString1219()
		{
			return LazyStringTable.StringCache[1219] ?? LazyStringTable.LoadString(1219, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1220, preset to "1220".
		/// </summary>
		public static string GetString1220()
		{
			return LazyStringTable.StringCache[1220] ?? LazyStringTable.LoadString(1220, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1221, preset to "1221".
		/// </summary>
		public static string GetString1221()
		{
			return LazyStringTable.StringCache[1221] ?? LazyStringTable.LoadString(1221, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1222, preset to "1222".
		/// </summary>
		public static string GetString1222()
		{
			return LazyStringTable.StringCache[1222] ?? LazyStringTable.LoadString(1222, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1223, preset to "1223".
		/// </summary>
		public static string GetString1223()
		{
			return LazyStringTable.StringCache[1223] ?? LazyStringTable.LoadString(1223, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1224, preset to "1224".
		/// </summary>
		public static string GetString1224()
		{
			return LazyStringTable.StringCache[1224] ?? LazyStringTable.LoadString(1224, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1225, preset to "1225".
		/// </summary>
		public static string GetString1225()
		{
			return LazyStringTable.StringCache[1225] ?? LazyStringTable.LoadString(1225, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1226, preset to "1226".
		/// </summary>
		public static string GetString1226()
		{
			return LazyStringTable.StringCache[1226] ?? LazyStringTable.LoadString(1226, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1227, preset to "1227".
		/// </summary>
		public static string GetString1227()
		{
			return LazyStringTable.StringCache[1227] ?? LazyStringTable.LoadString(1227, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1228, preset to "1228".
		/// </summary>
		public static string GetString1228()
		{
			return LazyStringTable.StringCache[1228] ?? LazyStringTable.LoadString(1228, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1229, preset to "1229".
		/// </summary>
		public static string GetString1229()
		{
			return LazyStringTable.StringCache[1229] ?? LazyStringTable.LoadString(1229, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1230, preset to "1230".
		/// </summary>
		public static string GetString1230()
		{
			return LazyStringTable.StringCache[1230] ?? LazyStringTable.LoadString(1230, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1231, preset to "1231".
		/// </summary>
		public static string GetString1231()
		{
			return LazyStringTable.StringCache[1231] ?? LazyStringTable.LoadString(1231, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1232, preset to "1232".
		/// </summary>
		public static string GetString1232()
		{
			return LazyStringTable.StringCache[1232] ?? LazyStringTable.LoadString(1232, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1233, preset to "1233".
		/// </summary>
		public static string GetString1233()
		{
			return LazyStringTable.StringCache[1233] ?? LazyStringTable.LoadString(1233, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1234, preset to "1234".
		/// </summary>
		public static string GetString1234()
		{
			return LazyStringTable.StringCache[1234] ?? LazyStringTable.LoadString(1234, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1235, preset to "1235".
		/// </summary>
		public static string GetString1235()
		{
			return LazyStringTable.StringCache[1235] ?? LazyStringTable.LoadString(1235, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1236, preset to "1236".
		/// </summary>
		public static string GetString1236()
		{
			return LazyStringTable.StringCache[1236] ?? LazyStringTable.LoadString(1236, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1237, preset to "1237".
		/// </summary>
		public static string GetString1237()
		{
			return LazyStringTable.StringCache[1237] ?? LazyStringTable.LoadString(1237, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1238, preset to "1238".
		/// </summary>
		public static string GetString1238()
		{
			return LazyStringTable.StringCache[1238] ?? LazyStringTable.LoadString(1238, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1239, preset to "1239".
		/// </summary>
		public static string GetString1239()
		{
			return LazyStringTable.StringCache[1239] ?? LazyStringTable.LoadString(1239, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1240, preset to "1240".
		/// </summary>
		public static string GetString1240()
		{
			return LazyStringTable.StringCache[1240] ?? LazyStringTable.LoadString(1240, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1241, preset to "1241".
		/// </summary>
		public static string GetString1241()
		{
			return LazyStringTable.StringCache[1241] ?? LazyStringTable.LoadString(1241, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1242, preset to "1242".
		/// </summary>
		public static string GetString1242()
		{
			return LazyStringTable.StringCache[1242] ?? LazyStringTable.LoadString(1242, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1243, preset to "1243".
		/// </summary>
		public static string GetString1243()
		{
			return LazyStringTable.StringCache[1243] ?? LazyStringTable.LoadString(1243, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1244, preset to "1244".
		/// </summary>
		public static string GetString1244()
		{
			return LazyStringTable.StringCache[1244] ?? LazyStringTable.LoadString(1244, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1245, preset to "1245".
		/// </summary>
		public static string GetString1245()
		{
			return LazyStringTable.StringCache[1245] ?? LazyStringTable.LoadString(1245, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1246, preset to "1246".
		/// </summary>
		public static string GetString1246()
		{
			return LazyStringTable.StringCache[1246] ?? LazyStringTable.LoadString(1246, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1247, preset to "1247".
		/// </summary>
		public static string GetString1247()
		{
			return LazyStringTable.StringCache[1247] ?? LazyStringTable.LoadString(1247, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1248, preset to "1248".
		/// </summary>
		public static string GetString1248()
		{
			return LazyStringTable.StringCache[1248] ?? LazyStringTable.LoadString(1248, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1249, preset to "1249".
		/// </summary>
		public static string GetString1249()
		{
			return LazyStringTable.StringCache[1249] ?? LazyStringTable.LoadString(1249, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1250, preset to "1250".
		/// </summary>
		public static string GetString1250()
		{
			return LazyStringTable.StringCache[1250] ?? LazyStringTable.LoadString(1250, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1251, preset to "1251".
		/// </summary>
		public static string GetString1251()
		{
			return LazyStringTable.StringCache[1251] ?? LazyStringTable.LoadString(1251, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1252, preset to "1252".
		/// </summary>
		public static string GetString1252()
		{
			return LazyStringTable.StringCache[1252] ?? LazyStringTable.LoadString(1252, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1253, preset to "1253".
		/// </summary>
		public static string GetString1253()
		{
			return LazyStringTable.StringCache[1253] ?? LazyStringTable.LoadString(1253, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1254, preset to "1254".
		/// </summary>
		public static string GetString1254()
		{
			return LazyStringTable.StringCache[1254] ?? LazyStringTable.LoadString(1254, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1255, preset to "1255".
		/// </summary>
		public static string GetString1255()
		{
			return LazyStringTable.StringCache[1255] ?? LazyStringTable.LoadString(1255, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1256, preset to "1256".
		/// </summary>
		public static string GetString1256()
		{
			return LazyStringTable.StringCache[1256] ?? LazyStringTable.LoadString(1256, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1257, preset to "1257".
		/// </summary>
		public static string GetString1257()
		{
			return LazyStringTable.StringCache[1257] ?? LazyStringTable.LoadString(1257, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1258, preset to "1258".
		/// </summary>
		public static string GetString1258()
		{
			return LazyStringTable.StringCache[1258] ?? LazyStringTable.LoadString(1258, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1259, preset to "1259".
		/// </summary>
		public static string GetString1259()
		{
			return LazyStringTable.StringCache[1259] ?? LazyStringTable.LoadString(1259, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1260, preset to "1260".
		/// </summary>
		public static string GetString1260()
		{
			return LazyStringTable.StringCache[1260] ?? LazyStringTable.LoadString(1260, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1261, preset to "1261".
		/// </summary>
		public static string GetString1261()
		{
			return LazyStringTable.StringCache[1261] ?? LazyStringTable.LoadString(1261, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1262, preset to "1262".
		/// </summary>
		public static string GetString1262()
		{
			return LazyStringTable.StringCache[1262] ?? LazyStringTable.LoadString(1262, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1263, preset to "1263".
		/// </summary>
		public static string GetString1263()
		{
			return LazyStringTable.StringCache[1263] ?? LazyStringTable.LoadString(1263, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1264, preset to "1264".
		/// </summary>
		public static string GetString1264()
		{
			return LazyStringTable.StringCache[1264] ?? LazyStringTable.LoadString(1264, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1265, preset to "1265".
		/// </summary>
		public static string GetString1265()
		{
			return LazyStringTable.StringCache[1265] ?? LazyStringTable.LoadString(1265, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1266, preset to "1266".
		/// </summary>
		public static string GetString1266()
		{
			return LazyStringTable.StringCache[1266] ?? LazyStringTable.LoadString(1266, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1267, preset to "1267".
		/// </summary>
		public static string GetString1267()
		{
			return LazyStringTable.StringCache[1267] ?? LazyStringTable.LoadString(1267, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1268, preset to "1268".
		/// </summary>
		public static string GetString1268()
		{
			return LazyStringTable.StringCache[1268] ?? LazyStringTable.LoadString(1268, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1269, preset to "1269".
		/// </summary>
		public static string GetString1269()
		{
			return LazyStringTable.StringCache[1269] ?? LazyStringTable.LoadString(1269, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1270, preset to "1270".
		/// </summary>
		public static string GetString1270()
		{
			return LazyStringTable.StringCache[1270] ?? LazyStringTable.LoadString(1270, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1271, preset to "1271".
		/// </summary>
		public static string GetString1271()
		{
			return LazyStringTable.StringCache[1271] ?? LazyStringTable.LoadString(1271, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1272, preset to "1272".
		/// </summary>
		public static string GetString1272()
		{
			return LazyStringTable.StringCache[1272] ?? LazyStringTable.LoadString(1272, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1273, preset to "1273".
		/// </summary>
		public static string GetString1273()
		{
			return LazyStringTable.StringCache[1273] ?? LazyStringTable.LoadString(1273, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1274, preset to "1274".
		/// </summary>
		public static string GetString1274()
		{
			return LazyStringTable.StringCache[1274] ?? LazyStringTable.LoadString(1274, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1275, preset to "1275".
		/// </summary>
		public static string GetString1275()
		{
			return LazyStringTable.StringCache[1275] ?? LazyStringTable.LoadString(1275, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1276, preset to "1276".
		/// </summary>
		public static string GetString1276()
		{
			return LazyStringTable.StringCache[1276] ?? LazyStringTable.LoadString(1276, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1277, preset to "1277".
		/// </summary>
		public static string GetString1277()
		{
			return LazyStringTable.StringCache[1277] ?? LazyStringTable.LoadString(1277, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1278, preset to "1278".
		/// </summary>
		public static string GetString1278()
		{
			return LazyStringTable.StringCache[1278] ?? LazyStringTable.LoadString(1278, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1279, preset to "1279".
		/// </summary>
		public static string GetString1279()
		{
			return LazyStringTable.StringCache[1279] ?? LazyStringTable.LoadString(1279, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1280, preset to "1280".
		/// </summary>
		public static string GetString1280()
		{
			return LazyStringTable.StringCache[1280] ?? LazyStringTable.LoadString(1280, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1290, preset to "1290".
		/// </summary>
		public static string GetString1290()
		{
			return LazyStringTable.StringCache[1290] ?? LazyStringTable.LoadString(1290, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1291, preset to "1291".
		/// </summary>
		public static string GetString1291()
		{
			return LazyStringTable.StringCache[1291] ?? LazyStringTable.LoadString(1291, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1292, preset to "1292".
		/// </summary>
		public static string GetString1292()
		{
			return LazyStringTable.StringCache[1292] ?? LazyStringTable.LoadString(1292, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1293, preset to "1293".
		/// </summary>
		public static string GetString1293()
		{
			return LazyStringTable.StringCache[1293] ?? LazyStringTable.LoadString(1293, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1294, preset to "1294".
		/// </summary>
		public static string GetString1294()
		{
			return LazyStringTable.StringCache[1294] ?? LazyStringTable.LoadString(1294, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1295, preset to "1295".
		/// </summary>
		public static string GetString1295()
		{
			return LazyStringTable.StringCache[1295] ?? LazyStringTable.LoadString(1295, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1296, preset to "1296".
		/// </summary>
		public static string GetString1296()
		{
			return LazyStringTable.StringCache[1296] ?? LazyStringTable.LoadString(1296, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1297, preset to "1297".
		/// </summary>
		public static string GetString1297()
		{
			return LazyStringTable.StringCache[1297] ?? LazyStringTable.LoadString(1297, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1298, preset to "1298".
		/// </summary>
		public static string GetString1298()
		{
			return LazyStringTable.StringCache[1298] ?? LazyStringTable.LoadString(1298, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1299, preset to "1299".
		/// </summary>
		public static string GetString1299()
		{
			return LazyStringTable.StringCache[1299] ?? LazyStringTable.LoadString(1299, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1300, preset to "1300".
		/// </summary>
		public static string GetString1300()
		{
			return LazyStringTable.StringCache[1300] ?? LazyStringTable.LoadString(1300, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1301, preset to "1301".
		/// </summary>
		public static string GetString1301()
		{
			return LazyStringTable.StringCache[1301] ?? LazyStringTable.LoadString(1301, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1302, preset to "1302".
		/// </summary>
		public static string GetString1302()
		{
			return LazyStringTable.StringCache[1302] ?? LazyStringTable.LoadString(1302, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1303, preset to "1303".
		/// </summary>
		public static string GetString1303()
		{
			return LazyStringTable.StringCache[1303] ?? LazyStringTable.LoadString(1303, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1304, preset to "1304".
		/// </summary>
		public static string GetString1304()
		{
			return LazyStringTable.StringCache[1304] ?? LazyStringTable.LoadString(1304, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1305, preset to "1305".
		/// </summary>
		public static string GetString1305()
		{
			return LazyStringTable.StringCache[1305] ?? LazyStringTable.LoadString(1305, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1306, preset to "1306".
		/// </summary>
		public static string GetString1306()
		{
			return LazyStringTable.StringCache[1306] ?? LazyStringTable.LoadString(1306, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1307, preset to "1307".
		/// </summary>
		public static string GetString1307()
		{
			return LazyStringTable.StringCache[1307] ?? LazyStringTable.LoadString(1307, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1308, preset to "1308".
		/// </summary>
		public static string GetString1308()
		{
			return LazyStringTable.StringCache[1308] ?? LazyStringTable.LoadString(1308, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1309, preset to "1309".
		/// </summary>
		public static string GetString1309()
		{
			return LazyStringTable.StringCache[1309] ?? LazyStringTable.LoadString(1309, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1310, preset to "1310".
		/// </summary>
		public static string GetString1310()
		{
			return LazyStringTable.StringCache[1310] ?? LazyStringTable.LoadString(1310, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1311, preset to "1311".
		/// </summary>
		public static string GetString1311()
		{
			return LazyStringTable.StringCache[1311] ?? LazyStringTable.LoadString(1311, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1312, preset to "1312".
		/// </summary>
		public static string GetString1312()
		{
			return LazyStringTable.StringCache[1312] ?? LazyStringTable.LoadString(1312, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1313, preset to "1313".
		/// </summary>
		public static string GetString1313()
		{
			return LazyStringTable.StringCache[1313] ?? LazyStringTable.LoadString(1313, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1314, preset to "1314".
		/// </summary>
		public static string GetString1314()
		{
			return LazyStringTable.StringCache[1314] ?? LazyStringTable.LoadString(1314, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1315, preset to "1315".
		/// </summary>
		public static string GetString1315()
		{
			return LazyStringTable.StringCache[1315] ?? LazyStringTable.LoadString(1315, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1316, preset to "1316".
		/// </summary>
		public static string GetString1316()
		{
			return LazyStringTable.StringCache[1316] ?? LazyStringTable.LoadString(1316, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1317, preset to "1317".
		/// </summary>
		public static string GetString1317()
		{
			return LazyStringTable.StringCache[1317] ?? LazyStringTable.LoadString(1317, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1318, preset to "1318".
		/// </summary>
		public static string GetString1318()
		{
			return LazyStringTable.StringCache[1318] ?? LazyStringTable.LoadString(1318, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1319, preset to "1319".
		/// </summary>
		public static string GetString1319()
		{
			return LazyStringTable.StringCache[1319] ?? LazyStringTable.LoadString(1319, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1320, preset to "1320".
		/// </summary>
		public static string GetString1320()
		{
			return LazyStringTable.StringCache[1320] ?? LazyStringTable.LoadString(1320, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1321, preset to "1321".
		/// </summary>
		public static string GetString1321()
		{
			return LazyStringTable.StringCache[1321] ?? LazyStringTable.LoadString(1321, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1322, preset to "1322".
		/// </summary>
		public static string GetString1322()
		{
			return LazyStringTable.StringCache[1322] ?? LazyStringTable.LoadString(1322, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1323, preset to "1323".
		/// </summary>
		public static string GetString1323()
		{
			return LazyStringTable.StringCache[1323] ?? LazyStringTable.LoadString(1323, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1324, preset to "1324".
		/// </summary>
		public static string GetString1324()
		{
			return LazyStringTable.StringCache[1324] ?? LazyStringTable.LoadString(1324, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1325, preset to "1325".
		/// </summary>
		public static string GetString1325()
		{
			return LazyStringTable.StringCache[1325] ?? LazyStringTable.LoadString(1325, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1326, preset to "1326".
		/// </summary>
		public static string GetString1326()
		{
			return LazyStringTable.StringCache[1326] ?? LazyStringTable.LoadString(1326, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1327, preset to "1327".
		/// </summary>
		public static string GetString1327()
		{
			return LazyStringTable.StringCache[1327] ?? LazyStringTable.LoadString(1327, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1328, preset to "1328".
		/// </summary>
		public static string GetString1328()
		{
			return LazyStringTable.StringCache[1328] ?? LazyStringTable.LoadString(1328, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1329, preset to "1329".
		/// </summary>
		public static string GetString1329()
		{
			return LazyStringTable.StringCache[1329] ?? LazyStringTable.LoadString(1329, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1330, preset to "1330".
		/// </summary>
		public static string GetString1330()
		{
			return LazyStringTable.StringCache[1330] ?? LazyStringTable.LoadString(1330, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1331, preset to "1331".
		/// </summary>
		public static string GetString1331()
		{
			return LazyStringTable.StringCache[1331] ?? LazyStringTable.LoadString(1331, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1332, preset to "1332".
		/// </summary>
		public static string GetString1332()
		{
			return LazyStringTable.StringCache[1332] ?? LazyStringTable.LoadString(1332, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1333, preset to "1333".
		/// </summary>
		public static string GetString1333()
		{
			return LazyStringTable.StringCache[1333] ?? LazyStringTable.LoadString(1333, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1334, preset to "1334".
		/// </summary>
		public static string GetString1334()
		{
			return LazyStringTable.StringCache[1334] ?? LazyStringTable.LoadString(1334, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1335, preset to "1335".
		/// </summary>
		public static string GetString1335()
		{
			return LazyStringTable.StringCache[1335] ?? LazyStringTable.LoadString(1335, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1336, preset to "1336".
		/// </summary>
		public static string GetString1336()
		{
			return LazyStringTable.StringCache[1336] ?? LazyStringTable.LoadString(1336, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1337, preset to "1337".
		/// </summary>
		public static string GetString1337()
		{
			return LazyStringTable.StringCache[1337] ?? LazyStringTable.LoadString(1337, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1338, preset to "1338".
		/// </summary>
		public static string GetString1338()
		{
			return LazyStringTable.StringCache[1338] ?? LazyStringTable.LoadString(1338, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1339, preset to "1339".
		/// </summary>
		public static string GetString1339()
		{
			return LazyStringTable.StringCache[1339] ?? LazyStringTable.LoadString(1339, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1340, preset to "1340".
		/// </summary>
		public static string GetString1340()
		{
			return LazyStringTable.StringCache[1340] ?? LazyStringTable.LoadString(1340, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1341, preset to "1341".
		/// </summary>
		public static string GetString1341()
		{
			return LazyStringTable.StringCache[1341] ?? LazyStringTable.LoadString(1341, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1342, preset to "1342".
		/// </summary>
		public static string GetString1342()
		{
			return LazyStringTable.StringCache[1342] ?? LazyStringTable.LoadString(1342, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1343, preset to "1343".
		/// </summary>
		public static string GetString1343()
		{
			return LazyStringTable.StringCache[1343] ?? LazyStringTable.LoadString(1343, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1344, preset to "1344".
		/// </summary>
		public static string GetString1344()
		{
			return LazyStringTable.StringCache[1344] ?? LazyStringTable.LoadString(1344, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1345, preset to "1345".
		/// </summary>
		public static string GetString1345()
		{
			return LazyStringTable.StringCache[1345] ?? LazyStringTable.LoadString(1345, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1346, preset to "1346".
		/// </summary>
		public static string GetString1346()
		{
			return LazyStringTable.StringCache[1346] ?? LazyStringTable.LoadString(1346, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1347, preset to "1347".
		/// </summary>
		public static string GetString1347()
		{
			return LazyStringTable.StringCache[1347] ?? LazyStringTable.LoadString(1347, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1348, preset to "1348".
		/// </summary>
		public static string GetString1348()
		{
			return LazyStringTable.StringCache[1348] ?? LazyStringTable.LoadString(1348, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1349, preset to "1349".
		/// </summary>
		public static string GetString1349()
		{
			return LazyStringTable.StringCache[1349] ?? LazyStringTable.LoadString(1349, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1350, preset to "1350".
		/// </summary>
		public static string GetString1350()
		{
			return LazyStringTable.StringCache[1350] ?? LazyStringTable.LoadString(1350, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1351, preset to "1351".
		/// </summary>
		public static string GetString1351()
		{
			return LazyStringTable.StringCache[1351] ?? LazyStringTable.LoadString(1351, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1352, preset to "1352".
		/// </summary>
		public static string GetString1352()
		{
			return LazyStringTable.StringCache[1352] ?? LazyStringTable.LoadString(1352, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1353, preset to "1353".
		/// </summary>
		public static string GetString1353()
		{
			return LazyStringTable.StringCache[1353] ?? LazyStringTable.LoadString(1353, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1354, preset to "1354".
		/// </summary>
		public static string GetString1354()
		{
			return LazyStringTable.StringCache[1354] ?? LazyStringTable.LoadString(1354, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1355, preset to "1355".
		/// </summary>
		public static string GetString1355()
		{
			return LazyStringTable.StringCache[1355] ?? LazyStringTable.LoadString(1355, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1356, preset to "1356".
		/// </summary>
		public static string GetString1356()
		{
			return LazyStringTable.StringCache[1356] ?? LazyStringTable.LoadString(1356, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1357, preset to "1357".
		/// </summary>
		public static string GetString1357()
		{
			return LazyStringTable.StringCache[1357] ?? LazyStringTable.LoadString(1357, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1358, preset to "1358".
		/// </summary>
		public static string GetString1358()
		{
			return LazyStringTable.StringCache[1358] ?? LazyStringTable.LoadString(1358, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1359, preset to "1359".
		/// </summary>
		public static string GetString1359()
		{
			return LazyStringTable.StringCache[1359] ?? LazyStringTable.LoadString(1359, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1360, preset to "1360".
		/// </summary>
		public static string GetString1360()
		{
			return LazyStringTable.StringCache[1360] ?? LazyStringTable.LoadString(1360, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1361, preset to "1361".
		/// </summary>
		public static string GetString1361()
		{
			return LazyStringTable.StringCache[1361] ?? LazyStringTable.LoadString(1361, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1362, preset to "1362".
		/// </summary>
		public static string GetString1362()
		{
			return LazyStringTable.StringCache[1362] ?? LazyStringTable.LoadString(1362, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1363, preset to "1363".
		/// </summary>
		public static string GetString1363()
		{
			return LazyStringTable.StringCache[1363] ?? LazyStringTable.LoadString(1363, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1364, preset to "1364".
		/// </summary>
		public static string GetString1364()
		{
			return LazyStringTable.StringCache[1364] ?? LazyStringTable.LoadString(1364, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1365, preset to "1365".
		/// </summary>
		public static string GetString1365()
		{
			return LazyStringTable.StringCache[1365] ?? LazyStringTable.LoadString(1365, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1366, preset to "1366".
		/// </summary>
		public static string GetString1366()
		{
			return LazyStringTable.StringCache[1366] ?? LazyStringTable.LoadString(1366, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1367, preset to "1367".
		/// </summary>
		public static string GetString1367()
		{
			return LazyStringTable.StringCache[1367] ?? LazyStringTable.LoadString(1367, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1368, preset to "1368".
		/// </summary>
		public static string GetString1368()
		{
			return LazyStringTable.StringCache[1368] ?? LazyStringTable.LoadString(1368, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1369, preset to "1369".
		/// </summary>
		public static string GetString1369()
		{
			return LazyStringTable.StringCache[1369] ?? LazyStringTable.LoadString(1369, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1370, preset to "1370".
		/// </summary>
		public static string GetString1370()
		{
			return LazyStringTable.StringCache[1370] ?? LazyStringTable.LoadString(1370, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1371, preset to "1371".
		/// </summary>
		public static string GetString1371()
		{
			return LazyStringTable.StringCache[1371] ?? LazyStringTable.LoadString(1371, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1372, preset to "1372".
		/// </summary>
		public static string GetString1372()
		{
			return LazyStringTable.StringCache[1372] ?? LazyStringTable.LoadString(1372, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1373, preset to "1373".
		/// </summary>
		public static string GetString1373()
		{
			return LazyStringTable.StringCache[1373] ?? LazyStringTable.LoadString(1373, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1374, preset to "1374".
		/// </summary>
		public static string GetString1374()
		{
			return LazyStringTable.StringCache[1374] ?? LazyStringTable.LoadString(1374, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1375, preset to "1375".
		/// </summary>
		public static string GetString1375()
		{
			return LazyStringTable.StringCache[1375] ?? LazyStringTable.LoadString(1375, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1376, preset to "1376".
		/// </summary>
		public static string GetString1376()
		{
			return LazyStringTable.StringCache[1376] ?? LazyStringTable.LoadString(1376, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1377, preset to "1377".
		/// </summary>
		public static string GetString1377()
		{
			return LazyStringTable.StringCache[1377] ?? LazyStringTable.LoadString(1377, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1378, preset to "1378".
		/// </summary>
		public static string GetString1378()
		{
			return LazyStringTable.StringCache[1378] ?? LazyStringTable.LoadString(1378, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1424, preset to "1424".
		/// </summary>
		public static string GetString1424()
		{
			return LazyStringTable.StringCache[1424] ?? LazyStringTable.LoadString(1424, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1425, preset to "1425".
		/// </summary>
		public static string GetString1425()
		{
			return LazyStringTable.StringCache[1425] ?? LazyStringTable.LoadString(1425, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1426, preset to "1426".
		/// </summary>
		public static string GetString1426()
		{
			return LazyStringTable.StringCache[1426] ?? LazyStringTable.LoadString(1426, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1427, preset to "1427".
		/// </summary>
		public static string GetString1427()
		{
			return LazyStringTable.StringCache[1427] ?? LazyStringTable.LoadString(1427, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1428, preset to "1428".
		/// </summary>
		public static string GetString1428()
		{
			return LazyStringTable.StringCache[1428] ?? LazyStringTable.LoadString(1428, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1429, preset to "1429".
		/// </summary>
		public static string GetString1429()
		{
			return LazyStringTable.StringCache[1429] ?? LazyStringTable.LoadString(1429, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1430, preset to "1430".
		/// </summary>
		public static string GetString1430()
		{
			return LazyStringTable.StringCache[1430] ?? LazyStringTable.LoadString(1430, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1431, preset to "1431".
		/// </summary>
		public static string GetString1431()
		{
			return LazyStringTable.StringCache[1431] ?? LazyStringTable.LoadString(1431, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1432, preset to "1432".
		/// </summary>
		public static string GetString1432()
		{
			return LazyStringTable.StringCache[1432] ?? LazyStringTable.LoadString(1432, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1433, preset to "1433".
		/// </summary>
		public static string GetString1433()
		{
			return LazyStringTable.StringCache[1433] ?? LazyStringTable.LoadString(1433, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1434, preset to "1434".
		/// </summary>
		public static string GetString1434()
		{
			return LazyStringTable.StringCache[1434] ?? LazyStringTable.LoadString(1434, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1435, preset to "1435".
		/// </summary>
		public static string GetString1435()
		{
			return LazyStringTable.StringCache[1435] ?? LazyStringTable.LoadString(1435, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1436, preset to "1436".
		/// </summary>
		public static string GetString1436()
		{
			return LazyStringTable.StringCache[1436] ?? LazyStringTable.LoadString(1436, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1437, preset to "1437".
		/// </summary>
		public static string GetString1437()
		{
			return LazyStringTable.StringCache[1437] ?? LazyStringTable.LoadString(1437, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1438, preset to "1438".
		/// </summary>
		public static string GetString1438()
		{
			return LazyStringTable.StringCache[1438] ?? LazyStringTable.LoadString(1438, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1439, preset to "1439".
		/// </summary>
		public static string GetString1439()
		{
			return LazyStringTable.StringCache[1439] ?? LazyStringTable.LoadString(1439, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1440, preset to "1440".
		/// </summary>
		public static string GetString1440()
		{
			return LazyStringTable.StringCache[1440] ?? LazyStringTable.LoadString(1440, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1441, preset to "1441".
		/// </summary>
		public static string GetString1441()
		{
			return LazyStringTable.StringCache[1441] ?? LazyStringTable.LoadString(1441, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1442, preset to "1442".
		/// </summary>
		public static string GetString1442()
		{
			return LazyStringTable.StringCache[1442] ?? LazyStringTable.LoadString(1442, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1443, preset to "1443".
		/// </summary>
		public static string GetString1443()
		{
			return LazyStringTable.StringCache[1443] ?? LazyStringTable.LoadString(1443, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1444, preset to "1444".
		/// </summary>
		public static string GetString1444()
		{
			return LazyStringTable.StringCache[1444] ?? LazyStringTable.LoadString(1444, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1445, preset to "1445".
		/// </summary>
		public static string GetString1445()
		{
			return LazyStringTable.StringCache[1445] ?? LazyStringTable.LoadString(1445, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1449, preset to "1449".
		/// </summary>
		public static string GetString1449()
		{
			return LazyStringTable.StringCache[1449] ?? LazyStringTable.LoadString(1449, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1451, preset to "1451".
		/// </summary>
		public static string GetString1451()
		{
			return LazyStringTable.StringCache[1451] ?? LazyStringTable.LoadString(1451, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1452, preset to "1452".
		/// </summary>
		public static string GetString1452()
		{
			return LazyStringTable.StringCache[1452] ?? LazyStringTable.LoadString(1452, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1460, preset to "1460".
		/// </summary>
		public static string GetString1460()
		{
			return LazyStringTable.StringCache[1460] ?? LazyStringTable.LoadString(1460, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1461, preset to "1461".
		/// </summary>
		public static string GetString1461()
		{
			return LazyStringTable.StringCache[1461] ?? LazyStringTable.LoadString(1461, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1462, preset to "1462".
		/// </summary>
		public static string GetString1462()
		{
			return LazyStringTable.StringCache[1462] ?? LazyStringTable.LoadString(1462, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1463, preset to "1463".
		/// </summary>
		public static string GetString1463()
		{
			return LazyStringTable.StringCache[1463] ?? LazyStringTable.LoadString(1463, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1464, preset to "1464".
		/// </summary>
		public static string GetString1464()
		{
			return LazyStringTable.StringCache[1464] ?? LazyStringTable.LoadString(1464, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1465, preset to "1465".
		/// </summary>
		public static string GetString1465()
		{
			return LazyStringTable.StringCache[1465] ?? LazyStringTable.LoadString(1465, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1466, preset to "1466".
		/// </summary>
		public static string GetString1466()
		{
			return LazyStringTable.StringCache[1466] ?? LazyStringTable.LoadString(1466, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1467, preset to "1467".
		/// </summary>
		public static string GetString1467()
		{
			return LazyStringTable.StringCache[1467] ?? LazyStringTable.LoadString(1467, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1468, preset to "1468".
		/// </summary>
		public static string GetString1468()
		{
			return LazyStringTable.StringCache[1468] ?? LazyStringTable.LoadString(1468, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1469, preset to "1469".
		/// </summary>
		public static string GetString1469()
		{
			return LazyStringTable.StringCache[1469] ?? LazyStringTable.LoadString(1469, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1470, preset to "1470".
		/// </summary>
		public static string GetString1470()
		{
			return LazyStringTable.StringCache[1470] ?? LazyStringTable.LoadString(1470, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1471, preset to "1471".
		/// </summary>
		public static string GetString1471()
		{
			return LazyStringTable.StringCache[1471] ?? LazyStringTable.LoadString(1471, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1472, preset to "1472".
		/// </summary>
		public static string GetString1472()
		{
			return LazyStringTable.StringCache[1472] ?? LazyStringTable.LoadString(1472, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1473, preset to "1473".
		/// </summary>
		public static string GetString1473()
		{
			return LazyStringTable.StringCache[1473] ?? LazyStringTable.LoadString(1473, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1474, preset to "1474".
		/// </summary>
		public static string GetString1474()
		{
			return LazyStringTable.StringCache[1474] ?? LazyStringTable.LoadString(1474, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1475, preset to "1475".
		/// </summary>
		public static string GetString1475()
		{
			return LazyStringTable.StringCache[1475] ?? LazyStringTable.LoadString(1475, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1476, preset to "1476".
		/// </summary>
		public static string GetString1476()
		{
			return LazyStringTable.StringCache[1476] ?? LazyStringTable.LoadString(1476, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1477, preset to "1477".
		/// </summary>
		public static string GetString1477()
		{
			return LazyStringTable.StringCache[1477] ?? LazyStringTable.LoadString(1477, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1478, preset to "1478".
		/// </summary>
		public static string GetString1478()
		{
			return LazyStringTable.StringCache[1478] ?? LazyStringTable.LoadString(1478, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1479, preset to "1479".
		/// </summary>
		public static string GetString1479()
		{
			return LazyStringTable.StringCache[1479] ?? LazyStringTable.LoadString(1479, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1480, preset to "1480".
		/// </summary>
		public static string GetString1480()
		{
			return LazyStringTable.StringCache[1480] ?? LazyStringTable.LoadString(1480, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1481, preset to "1481".
		/// </summary>
		public static string GetString1481()
		{
			return LazyStringTable.StringCache[1481] ?? LazyStringTable.LoadString(1481, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1482, preset to "1482".
		/// </summary>
		public static string GetString1482()
		{
			return LazyStringTable.StringCache[1482] ?? LazyStringTable.LoadString(1482, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1483, preset to "1483".
		/// </summary>
		public static string GetString1483()
		{
			return LazyStringTable.StringCache[1483] ?? LazyStringTable.LoadString(1483, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1484, preset to "1484".
		/// </summary>
		public static string GetString1484()
		{
			return LazyStringTable.StringCache[1484] ?? LazyStringTable.LoadString(1484, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1485, preset to "1485".
		/// </summary>
		public static string GetString1485()
		{
			return LazyStringTable.StringCache[1485] ?? LazyStringTable.LoadString(1485, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1486, preset to "1486".
		/// </summary>
		public static string GetString1486()
		{
			return LazyStringTable.StringCache[1486] ?? LazyStringTable.LoadString(1486, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1487, preset to "1487".
		/// </summary>
		public static string GetString1487()
		{
			return LazyStringTable.StringCache[1487] ?? LazyStringTable.LoadString(1487, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1488, preset to "1488".
		/// </summary>
		public static string GetString1488()
		{
			return LazyStringTable.StringCache[1488] ?? LazyStringTable.LoadString(1488, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1489, preset to "1489".
		/// </summary>
		public static string GetString1489()
		{
			return LazyStringTable.StringCache[1489] ?? LazyStringTable.LoadString(1489, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1490, preset to "1490".
		/// </summary>
		public static string GetString1490()
		{
			return LazyStringTable.StringCache[1490] ?? LazyStringTable.LoadString(1490, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1491, preset to "1491".
		/// </summary>
		public static string GetString1491()
		{
			return LazyStringTable.StringCache[1491] ?? LazyStringTable.LoadString(1491, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1492, preset to "1492".
		/// </summary>
		public static string GetString1492()
		{
			return LazyStringTable.StringCache[1492] ?? LazyStringTable.LoadString(1492, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1493, preset to "1493".
		/// </summary>
		public static string GetString1493()
		{
			return LazyStringTable.StringCache[1493] ?? LazyStringTable.LoadString(1493, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1494, preset to "1494".
		/// </summary>
		public static string GetString1494()
		{
			return LazyStringTable.StringCache[1494] ?? LazyStringTable.LoadString(1494, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1495, preset to "1495".
		/// </summary>
		public static string GetString1495()
		{
			return LazyStringTable.StringCache[1495] ?? LazyStringTable.LoadString(1495, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1496, preset to "1496".
		/// </summary>
		public static string GetString1496()
		{
			return LazyStringTable.StringCache[1496] ?? LazyStringTable.LoadString(1496, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1497, preset to "1497".
		/// </summary>
		public static string GetString1497()
		{
			return LazyStringTable.StringCache[1497] ?? LazyStringTable.LoadString(1497, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1498, preset to "1498".
		/// </summary>
		public static string GetString1498()
		{
			return LazyStringTable.StringCache[1498] ?? LazyStringTable.LoadString(1498, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1499, preset to "1499".
		/// </summary>
		public static string GetString1499()
		{
			return LazyStringTable.StringCache[1499] ?? LazyStringTable.LoadString(1499, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1500, preset to "1500".
		/// </summary>
		public static string GetString1500()
		{
			return LazyStringTable.StringCache[1500] ?? LazyStringTable.LoadString(1500, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1501, preset to "1501".
		/// </summary>
		public static string GetString1501()
		{
			return LazyStringTable.StringCache[1501] ?? LazyStringTable.LoadString(1501, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1502, preset to "1502".
		/// </summary>
		public static string GetString1502()
		{
			return LazyStringTable.StringCache[1502] ?? LazyStringTable.LoadString(1502, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1503, preset to "1503".
		/// </summary>
		public static string GetString1503()
		{
			return LazyStringTable.StringCache[1503] ?? LazyStringTable.LoadString(1503, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1504, preset to "1504".
		/// </summary>
		public static string GetString1504()
		{
			return LazyStringTable.StringCache[1504] ?? LazyStringTable.LoadString(1504, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1505, preset to "1505".
		/// </summary>
		public static string GetString1505()
		{
			return LazyStringTable.StringCache[1505] ?? LazyStringTable.LoadString(1505, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1506, preset to "1506".
		/// </summary>
		public static string GetString1506()
		{
			return LazyStringTable.StringCache[1506] ?? LazyStringTable.LoadString(1506, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1507, preset to "1507".
		/// </summary>
		public static string GetString1507()
		{
			return LazyStringTable.StringCache[1507] ?? LazyStringTable.LoadString(1507, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1508, preset to "1508".
		/// </summary>
		public static string GetString1508()
		{
			return LazyStringTable.StringCache[1508] ?? LazyStringTable.LoadString(1508, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1509, preset to "1509".
		/// </summary>
		public static string GetString1509()
		{
			return LazyStringTable.StringCache[1509] ?? LazyStringTable.LoadString(1509, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1510, preset to "1510".
		/// </summary>
		public static string GetString1510()
		{
			return LazyStringTable.StringCache[1510] ?? LazyStringTable.LoadString(1510, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1511, preset to "1511".
		/// </summary>
		public static string GetString1511()
		{
			return LazyStringTable.StringCache[1511] ?? LazyStringTable.LoadString(1511, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1512, preset to "1512".
		/// </summary>
		public static string GetString1512()
		{
			return LazyStringTable.StringCache[1512] ?? LazyStringTable.LoadString(1512, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1513, preset to "1513".
		/// </summary>
		public static string GetString1513()
		{
			return LazyStringTable.StringCache[1513] ?? LazyStringTable.LoadString(1513, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1514, preset to "1514".
		/// </summary>
		public static string GetString1514()
		{
			return LazyStringTable.StringCache[1514] ?? LazyStringTable.LoadString(1514, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1515, preset to "1515".
		/// </summary>
		public static string GetString1515()
		{
			return LazyStringTable.StringCache[1515] ?? LazyStringTable.LoadString(1515, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1516, preset to "1516".
		/// </summary>
		public static string GetString1516()
		{
			return LazyStringTable.StringCache[1516] ?? LazyStringTable.LoadString(1516, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1517, preset to "1517".
		/// </summary>
		public static string GetString1517()
		{
			return LazyStringTable.StringCache[1517] ?? LazyStringTable.LoadString(1517, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1518, preset to "1518".
		/// </summary>
		public static string GetString1518()
		{
			return LazyStringTable.StringCache[1518] ?? LazyStringTable.LoadString(1518, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1519, preset to "1519".
		/// </summary>
		public static string GetString1519()
		{
			return LazyStringTable.StringCache[1519] ?? LazyStringTable.LoadString(1519, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1520, preset to "1520".
		/// </summary>
		public static string GetString1520()
		{
			return LazyStringTable.StringCache[1520] ?? LazyStringTable.LoadString(1520, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1521, preset to "1521".
		/// </summary>
		public static string GetString1521()
		{
			return LazyStringTable.StringCache[1521] ?? LazyStringTable.LoadString(1521, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1522, preset to "1522".
		/// </summary>
		public static string GetString1522()
		{
			return LazyStringTable.StringCache[1522] ?? LazyStringTable.LoadString(1522, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1523, preset to "1523".
		/// </summary>
		public static string GetString1523()
		{
			return LazyStringTable.StringCache[1523] ?? LazyStringTable.LoadString(1523, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1524, preset to "1524".
		/// </summary>
		public static string GetString1524()
		{
			return LazyStringTable.StringCache[1524] ?? LazyStringTable.LoadString(1524, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1525, preset to "1525".
		/// </summary>
		public static string GetString1525()
		{
			return LazyStringTable.StringCache[1525] ?? LazyStringTable.LoadString(1525, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1526, preset to "1526".
		/// </summary>
		public static string GetString1526()
		{
			return LazyStringTable.StringCache[1526] ?? LazyStringTable.LoadString(1526, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1527, preset to "1527".
		/// </summary>
		public static string GetString1527()
		{
			return LazyStringTable.StringCache[1527] ?? LazyStringTable.LoadString(1527, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1528, preset to "1528".
		/// </summary>
		public static string GetString1528()
		{
			return LazyStringTable.StringCache[1528] ?? LazyStringTable.LoadString(1528, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1529, preset to "1529".
		/// </summary>
		public static string GetString1529()
		{
			return LazyStringTable.StringCache[1529] ?? LazyStringTable.LoadString(1529, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1530, preset to "1530".
		/// </summary>
		public static string GetString1530()
		{
			return LazyStringTable.StringCache[1530] ?? LazyStringTable.LoadString(1530, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1531, preset to "1531".
		/// </summary>
		public static string GetString1531()
		{
			return LazyStringTable.StringCache[1531] ?? LazyStringTable.LoadString(1531, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1532, preset to "1532".
		/// </summary>
		public static string GetString1532()
		{
			return LazyStringTable.StringCache[1532] ?? LazyStringTable.LoadString(1532, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1533, preset to "1533".
		/// </summary>
		public static string GetString1533()
		{
			return LazyStringTable.StringCache[1533] ?? LazyStringTable.LoadString(1533, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1534, preset to "1534".
		/// </summary>
		public static string GetString1534()
		{
			return LazyStringTable.StringCache[1534] ?? LazyStringTable.LoadString(1534, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1535, preset to "1535".
		/// </summary>
		public static string GetString1535()
		{
			return LazyStringTable.StringCache[1535] ?? LazyStringTable.LoadString(1535, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1536, preset to "1536".
		/// </summary>
		public static string GetString1536()
		{
			return LazyStringTable.StringCache[1536] ?? LazyStringTable.LoadString(1536, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1537, preset to "1537".
		/// </summary>
		public static string GetString1537()
		{
			return LazyStringTable.StringCache[1537] ?? LazyStringTable.LoadString(1537, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1538, preset to "1538".
		/// </summary>
		public static string GetString1538()
		{
			return LazyStringTable.StringCache[1538] ?? LazyStringTable.LoadString(1538, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1632, preset to "1632".
		/// </summary>
		public static string GetString1632()
		{
			return LazyStringTable.StringCache[1632] ?? LazyStringTable.LoadString(1632, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1633, preset to "1633".
		/// </summary>
		public static string GetString1633()
		{
			return LazyStringTable.StringCache[1633] ?? LazyStringTable.LoadString(1633, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1634, preset to "1634".
		/// </summary>
		public static string GetString1634()
		{
			return LazyStringTable.StringCache[1634] ?? LazyStringTable.LoadString(1634, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1635, preset to "1635".
		/// </summary>
		public static string GetString1635()
		{
			return LazyStringTable.StringCache[1635] ?? LazyStringTable.LoadString(1635, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1636, preset to "1636".
		/// </summary>
		public static string GetString1636()
		{
			return LazyStringTable.StringCache[1636] ?? LazyStringTable.LoadString(1636, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1637, preset to "1637".
		/// </summary>
		public static string GetString1637()
		{
			return LazyStringTable.StringCache[1637] ?? LazyStringTable.LoadString(1637, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1640, preset to "1640".
		/// </summary>
		public static string GetString1640()
		{
			return LazyStringTable.StringCache[1640] ?? LazyStringTable.LoadString(1640, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1642, preset to "1642".
		/// </summary>
		public static string GetString1642()
		{
			return LazyStringTable.StringCache[1642] ?? LazyStringTable.LoadString(1642, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1643, preset to "1643".
		/// </summary>
		public static string GetString1643()
		{
			return LazyStringTable.StringCache[1643] ?? LazyStringTable.LoadString(1643, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1644, preset to "1644".
		/// </summary>
		public static string GetString1644()
		{
			return LazyStringTable.StringCache[1644] ?? LazyStringTable.LoadString(1644, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1646, preset to "1646".
		/// </summary>
		public static string GetString1646()
		{
			return LazyStringTable.StringCache[1646] ?? LazyStringTable.LoadString(1646, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1647, preset to "1647".
		/// </summary>
		public static string GetString1647()
		{
			return LazyStringTable.StringCache[1647] ?? LazyStringTable.LoadString(1647, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1648, preset to "1648".
		/// </summary>
		public static string GetString1648()
		{
			return LazyStringTable.StringCache[1648] ?? LazyStringTable.LoadString(1648, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1649, preset to "1649".
		/// </summary>
		public static string GetString1649()
		{
			return LazyStringTable.StringCache[1649] ?? LazyStringTable.LoadString(1649, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1652, preset to "1652".
		/// </summary>
		public static string GetString1652()
		{
			return LazyStringTable.StringCache[1652] ?? LazyStringTable.LoadString(1652, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1653, preset to "1653".
		/// </summary>
		public static string GetString1653()
		{
			return LazyStringTable.StringCache[1653] ?? LazyStringTable.LoadString(1653, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1654, preset to "1654".
		/// </summary>
		public static string GetString1654()
		{
			return LazyStringTable.StringCache[1654] ?? LazyStringTable.LoadString(1654, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1657, preset to "1657".
		/// </summary>
		public static string GetString1657()
		{
			return LazyStringTable.StringCache[1657] ?? LazyStringTable.LoadString(1657, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1658, preset to "1658".
		/// </summary>
		public static string GetString1658()
		{
			return LazyStringTable.StringCache[1658] ?? LazyStringTable.LoadString(1658, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1660, preset to "1660".
		/// </summary>
		public static string GetString1660()
		{
			return LazyStringTable.StringCache[1660] ?? LazyStringTable.LoadString(1660, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1661, preset to "1661".
		/// </summary>
		public static string GetString1661()
		{
			return LazyStringTable.StringCache[1661] ?? LazyStringTable.LoadString(1661, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1721, preset to "1721".
		/// </summary>
		public static string GetString1721()
		{
			return LazyStringTable.StringCache[1721] ?? LazyStringTable.LoadString(1721, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1722, preset to "1722".
		/// </summary>
		public static string GetString1722()
		{
			return LazyStringTable.StringCache[1722] ?? LazyStringTable.LoadString(1722, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1723, preset to "1723".
		/// </summary>
		public static string GetString1723()
		{
			return LazyStringTable.StringCache[1723] ?? LazyStringTable.LoadString(1723, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1724, preset to "1724".
		/// </summary>
		public static string GetString1724()
		{
			return LazyStringTable.StringCache[1724] ?? LazyStringTable.LoadString(1724, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1725, preset to "1725".
		/// </summary>
		public static string GetString1725()
		{
			return LazyStringTable.StringCache[1725] ?? LazyStringTable.LoadString(1725, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1726, preset to "1726".
		/// </summary>
		public static string GetString1726()
		{
			return LazyStringTable.StringCache[1726] ?? LazyStringTable.LoadString(1726, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1727, preset to "1727".
		/// </summary>
		public static string GetString1727()
		{
			return LazyStringTable.StringCache[1727] ?? LazyStringTable.LoadString(1727, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1728, preset to "1728".
		/// </summary>
		public static string GetString1728()
		{
			return LazyStringTable.StringCache[1728] ?? LazyStringTable.LoadString(1728, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1729, preset to "1729".
		/// </summary>
		public static string GetString1729()
		{
			return LazyStringTable.StringCache[1729] ?? LazyStringTable.LoadString(1729, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1730, preset to "1730".
		/// </summary>
		public static string GetString1730()
		{
			return LazyStringTable.StringCache[1730] ?? LazyStringTable.LoadString(1730, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1731, preset to "1731".
		/// </summary>
		public static string GetString1731()
		{
			return LazyStringTable.StringCache[1731] ?? LazyStringTable.LoadString(1731, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1732, preset to "1732".
		/// </summary>
		public static string GetString1732()
		{
			return LazyStringTable.StringCache[1732] ?? LazyStringTable.LoadString(1732, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1733, preset to "1733".
		/// </summary>
		public static string GetString1733()
		{
			return LazyStringTable.StringCache[1733] ?? LazyStringTable.LoadString(1733, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1734, preset to "1734".
		/// </summary>
		public static string GetString1734()
		{
			return LazyStringTable.StringCache[1734] ?? LazyStringTable.LoadString(1734, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1735, preset to "1735".
		/// </summary>
		public static string GetString1735()
		{
			return LazyStringTable.StringCache[1735] ?? LazyStringTable.LoadString(1735, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1736, preset to "1736".
		/// </summary>
		public static string GetString1736()
		{
			return LazyStringTable.StringCache[1736] ?? LazyStringTable.LoadString(1736, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1737, preset to "1737".
		/// </summary>
		public static string GetString1737()
		{
			return LazyStringTable.StringCache[1737] ?? LazyStringTable.LoadString(1737, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1738, preset to "1738".
		/// </summary>
		public static string GetString1738()
		{
			return LazyStringTable.StringCache[1738] ?? LazyStringTable.LoadString(1738, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1739, preset to "1739".
		/// </summary>
		public static string GetString1739()
		{
			return LazyStringTable.StringCache[1739] ?? LazyStringTable.LoadString(1739, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1740, preset to "1740".
		/// </summary>
		public static string GetString1740()
		{
			return LazyStringTable.StringCache[1740] ?? LazyStringTable.LoadString(1740, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1741, preset to "1741".
		/// </summary>
		public static string GetString1741()
		{
			return LazyStringTable.StringCache[1741] ?? LazyStringTable.LoadString(1741, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1742, preset to "1742".
		/// </summary>
		public static string GetString1742()
		{
			return LazyStringTable.StringCache[1742] ?? LazyStringTable.LoadString(1742, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1743, preset to "1743".
		/// </summary>
		public static string GetString1743()
		{
			return LazyStringTable.StringCache[1743] ?? LazyStringTable.LoadString(1743, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1744, preset to "1744".
		/// </summary>
		public static string GetString1744()
		{
			return LazyStringTable.StringCache[1744] ?? LazyStringTable.LoadString(1744, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1745, preset to "1745".
		/// </summary>
		public static string GetString1745()
		{
			return LazyStringTable.StringCache[1745] ?? LazyStringTable.LoadString(1745, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1746, preset to "1746".
		/// </summary>
		public static string GetString1746()
		{
			return LazyStringTable.StringCache[1746] ?? LazyStringTable.LoadString(1746, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1747, preset to "1747".
		/// </summary>
		public static string GetString1747()
		{
			return LazyStringTable.StringCache[1747] ?? LazyStringTable.LoadString(1747, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1748, preset to "1748".
		/// </summary>
		public static string GetString1748()
		{
			return LazyStringTable.StringCache[1748] ?? LazyStringTable.LoadString(1748, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1749, preset to "1749".
		/// </summary>
		public static string GetString1749()
		{
			return LazyStringTable.StringCache[1749] ?? LazyStringTable.LoadString(1749, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1750, preset to "1750".
		/// </summary>
		public static string GetString1750()
		{
			return LazyStringTable.StringCache[1750] ?? LazyStringTable.LoadString(1750, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1751, preset to "1751".
		/// </summary>
		public static string GetString1751()
		{
			return LazyStringTable.StringCache[1751] ?? LazyStringTable.LoadString(1751, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1752, preset to "1752".
		/// </summary>
		public static string GetString1752()
		{
			return LazyStringTable.StringCache[1752] ?? LazyStringTable.LoadString(1752, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1753, preset to "1753".
		/// </summary>
		public static string GetString1753()
		{
			return LazyStringTable.StringCache[1753] ?? LazyStringTable.LoadString(1753, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1754, preset to "1754".
		/// </summary>
		public static string GetString1754()
		{
			return LazyStringTable.StringCache[1754] ?? LazyStringTable.LoadString(1754, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1755, preset to "1755".
		/// </summary>
		public static string GetString1755()
		{
			return LazyStringTable.StringCache[1755] ?? LazyStringTable.LoadString(1755, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1756, preset to "1756".
		/// </summary>
		public static string GetString1756()
		{
			return LazyStringTable.StringCache[1756] ?? LazyStringTable.LoadString(1756, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1757, preset to "1757".
		/// </summary>
		public static string GetString1757()
		{
			return LazyStringTable.StringCache[1757] ?? LazyStringTable.LoadString(1757, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1758, preset to "1758".
		/// </summary>
		public static string GetString1758()
		{
			return LazyStringTable.StringCache[1758] ?? LazyStringTable.LoadString(1758, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1759, preset to "1759".
		/// </summary>
		public static string GetString1759()
		{
			return LazyStringTable.StringCache[1759] ?? LazyStringTable.LoadString(1759, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1760, preset to "1760".
		/// </summary>
		public static string GetString1760()
		{
			return LazyStringTable.StringCache[1760] ?? LazyStringTable.LoadString(1760, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1761, preset to "1761".
		/// </summary>
		public static string GetString1761()
		{
			return LazyStringTable.StringCache[1761] ?? LazyStringTable.LoadString(1761, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1762, preset to "1762".
		/// </summary>
		public static string GetString1762()
		{
			return LazyStringTable.StringCache[1762] ?? LazyStringTable.LoadString(1762, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1763, preset to "1763".
		/// </summary>
		public static string GetString1763()
		{
			return LazyStringTable.StringCache[1763] ?? LazyStringTable.LoadString(1763, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1764, preset to "1764".
		/// </summary>
		public static string GetString1764()
		{
			return LazyStringTable.StringCache[1764] ?? LazyStringTable.LoadString(1764, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1765, preset to "1765".
		/// </summary>
		public static string GetString1765()
		{
			return LazyStringTable.StringCache[1765] ?? LazyStringTable.LoadString(1765, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1766, preset to "1766".
		/// </summary>
		public static string GetString1766()
		{
			return LazyStringTable.StringCache[1766] ?? LazyStringTable.LoadString(1766, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1767, preset to "1767".
		/// </summary>
		public static string GetString1767()
		{
			return LazyStringTable.StringCache[1767] ?? LazyStringTable.LoadString(1767, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1768, preset to "1768".
		/// </summary>
		public static string GetString1768()
		{
			return LazyStringTable.StringCache[1768] ?? LazyStringTable.LoadString(1768, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1769, preset to "1769".
		/// </summary>
		public static string GetString1769()
		{
			return LazyStringTable.StringCache[1769] ?? LazyStringTable.LoadString(1769, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1770, preset to "1770".
		/// </summary>
		public static string GetString1770()
		{
			return LazyStringTable.StringCache[1770] ?? LazyStringTable.LoadString(1770, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1771, preset to "1771".
		/// </summary>
		public static string GetString1771()
		{
			return LazyStringTable.StringCache[1771] ?? LazyStringTable.LoadString(1771, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1772, preset to "1772".
		/// </summary>
		public static string GetString1772()
		{
			return LazyStringTable.StringCache[1772] ?? LazyStringTable.LoadString(1772, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1773, preset to "1773".
		/// </summary>
		public static string GetString1773()
		{
			return LazyStringTable.StringCache[1773] ?? LazyStringTable.LoadString(1773, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1774, preset to "1774".
		/// </summary>
		public static string GetString1774()
		{
			return LazyStringTable.StringCache[1774] ?? LazyStringTable.LoadString(1774, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1775, preset to "1775".
		/// </summary>
		public static string GetString1775()
		{
			return LazyStringTable.StringCache[1775] ?? LazyStringTable.LoadString(1775, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1776, preset to "1776".
		/// </summary>
		public static string GetString1776()
		{
			return LazyStringTable.StringCache[1776] ?? LazyStringTable.LoadString(1776, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1777, preset to "1777".
		/// </summary>
		public static string GetString1777()
		{
			return LazyStringTable.StringCache[1777] ?? LazyStringTable.LoadString(1777, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1778, preset to "1778".
		/// </summary>
		public static string GetString1778()
		{
			return LazyStringTable.StringCache[1778] ?? LazyStringTable.LoadString(1778, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1779, preset to "1779".
		/// </summary>
		public static string GetString1779()
		{
			return LazyStringTable.StringCache[1779] ?? LazyStringTable.LoadString(1779, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1780, preset to "1780".
		/// </summary>
		public static string GetString1780()
		{
			return LazyStringTable.StringCache[1780] ?? LazyStringTable.LoadString(1780, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1781, preset to "1781".
		/// </summary>
		public static string GetString1781()
		{
			return LazyStringTable.StringCache[1781] ?? LazyStringTable.LoadString(1781, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1782, preset to "1782".
		/// </summary>
		public static string GetString1782()
		{
			return LazyStringTable.StringCache[1782] ?? LazyStringTable.LoadString(1782, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1783, preset to "1783".
		/// </summary>
		public static string GetString1783()
		{
			return LazyStringTable.StringCache[1783] ?? LazyStringTable.LoadString(1783, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1784, preset to "1784".
		/// </summary>
		public static string GetString1784()
		{
			return LazyStringTable.StringCache[1784] ?? LazyStringTable.LoadString(1784, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1785, preset to "1785".
		/// </summary>
		public static string GetString1785()
		{
			return LazyStringTable.StringCache[1785] ?? LazyStringTable.LoadString(1785, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1786, preset to "1786".
		/// </summary>
		public static string GetString1786()
		{
			return LazyStringTable.StringCache[1786] ?? LazyStringTable.LoadString(1786, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1787, preset to "1787".
		/// </summary>
		public static string GetString1787()
		{
			return LazyStringTable.StringCache[1787] ?? LazyStringTable.LoadString(1787, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1788, preset to "1788".
		/// </summary>
		public static string GetString1788()
		{
			return LazyStringTable.StringCache[1788] ?? LazyStringTable.LoadString(1788, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1789, preset to "1789".
		/// </summary>
		public static string GetString1789()
		{
			return LazyStringTable.StringCache[1789] ?? LazyStringTable.LoadString(1789, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1790, preset to "1790".
		/// </summary>
		public static string GetString1790()
		{
			return LazyStringTable.StringCache[1790] ?? LazyStringTable.LoadString(1790, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1791, preset to "1791".
		/// </summary>
		public static string GetString1791()
		{
			return LazyStringTable.StringCache[1791] ?? LazyStringTable.LoadString(1791, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1792, preset to "1792".
		/// </summary>
		public static string GetString1792()
		{
			return LazyStringTable.StringCache[1792] ?? LazyStringTable.LoadString(1792, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1793, preset to "1793".
		/// </summary>
		public static string GetString1793()
		{
			return LazyStringTable.StringCache[1793] ?? LazyStringTable.LoadString(1793, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1794, preset to "1794".
		/// </summary>
		public static string GetString1794()
		{
			return LazyStringTable.StringCache[1794] ?? LazyStringTable.LoadString(1794, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1795, preset to "1795".
		/// </summary>
		public static string GetString1795()
		{
			return LazyStringTable.StringCache[1795] ?? LazyStringTable.LoadString(1795, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1796, preset to "1796".
		/// </summary>
		public static string GetString1796()
		{
			return LazyStringTable.StringCache[1796] ?? LazyStringTable.LoadString(1796, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1797, preset to "1797".
		/// </summary>
		public static string GetString1797()
		{
			return LazyStringTable.StringCache[1797] ?? LazyStringTable.LoadString(1797, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1798, preset to "1798".
		/// </summary>
		public static string GetString1798()
		{
			return LazyStringTable.StringCache[1798] ?? LazyStringTable.LoadString(1798, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1799, preset to "1799".
		/// </summary>
		public static string GetString1799()
		{
			return LazyStringTable.StringCache[1799] ?? LazyStringTable.LoadString(1799, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1800, preset to "1800".
		/// </summary>
		public static string GetString1800()
		{
			return LazyStringTable.StringCache[1800] ?? LazyStringTable.LoadString(1800, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1801, preset to "1801".
		/// </summary>
		public static string GetString1801()
		{
			return LazyStringTable.StringCache[1801] ?? LazyStringTable.LoadString(1801, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1802, preset to "1802".
		/// </summary>
		public static string GetString1802()
		{
			return LazyStringTable.StringCache[1802] ?? LazyStringTable.LoadString(1802, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1803, preset to "1803".
		/// </summary>
		public static string GetString1803()
		{
			return LazyStringTable.StringCache[1803] ?? LazyStringTable.LoadString(1803, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1804, preset to "1804".
		/// </summary>
		public static string GetString1804()
		{
			return LazyStringTable.StringCache[1804] ?? LazyStringTable.LoadString(1804, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1805, preset to "1805".
		/// </summary>
		public static string GetString1805()
		{
			return LazyStringTable.StringCache[1805] ?? LazyStringTable.LoadString(1805, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1806, preset to "1806".
		/// </summary>
		public static string GetString1806()
		{
			return LazyStringTable.StringCache[1806] ?? LazyStringTable.LoadString(1806, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1807, preset to "1807".
		/// </summary>
		public static string GetString1807()
		{
			return LazyStringTable.StringCache[1807] ?? LazyStringTable.LoadString(1807, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1808, preset to "1808".
		/// </summary>
		public static string GetString1808()
		{
			return LazyStringTable.StringCache[1808] ?? LazyStringTable.LoadString(1808, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1809, preset to "1809".
		/// </summary>
		public static string GetString1809()
		{
			return LazyStringTable.StringCache[1809] ?? LazyStringTable.LoadString(1809, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1810, preset to "1810".
		/// </summary>
		public static string GetString1810()
		{
			return LazyStringTable.StringCache[1810] ?? LazyStringTable.LoadString(1810, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1811, preset to "1811".
		/// </summary>
		public static string GetString1811()
		{
			return LazyStringTable.StringCache[1811] ?? LazyStringTable.LoadString(1811, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1812, preset to "1812".
		/// </summary>
		public static string GetString1812()
		{
			return LazyStringTable.StringCache[1812] ?? LazyStringTable.LoadString(1812, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1813, preset to "1813".
		/// </summary>
		public static string GetString1813()
		{
			return LazyStringTable.StringCache[1813] ?? LazyStringTable.LoadString(1813, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1814, preset to "1814".
		/// </summary>
		public static string GetString1814()
		{
			return LazyStringTable.StringCache[1814] ?? LazyStringTable.LoadString(1814, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1815, preset to "1815".
		/// </summary>
		public static string GetString1815()
		{
			return LazyStringTable.StringCache[1815] ?? LazyStringTable.LoadString(1815, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1816, preset to "1816".
		/// </summary>
		public static string GetString1816()
		{
			return LazyStringTable.StringCache[1816] ?? LazyStringTable.LoadString(1816, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1817, preset to "1817".
		/// </summary>
		public static string GetString1817()
		{
			return LazyStringTable.StringCache[1817] ?? LazyStringTable.LoadString(1817, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1818, preset to "1818".
		/// </summary>
		public static string GetString1818()
		{
			return LazyStringTable.StringCache[1818] ?? LazyStringTable.LoadString(1818, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1819, preset to "1819".
		/// </summary>
		public static string GetString1819()
		{
			return LazyStringTable.StringCache[1819] ?? LazyStringTable.LoadString(1819, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1820, preset to "1820".
		/// </summary>
		public static string GetString1820()
		{
			return LazyStringTable.StringCache[1820] ?? LazyStringTable.LoadString(1820, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1821, preset to "1821".
		/// </summary>
		public static string GetString1821()
		{
			return LazyStringTable.StringCache[1821] ?? LazyStringTable.LoadString(1821, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1822, preset to "1822".
		/// </summary>
		public static string GetString1822()
		{
			return LazyStringTable.StringCache[1822] ?? LazyStringTable.LoadString(1822, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1823, preset to "1823".
		/// </summary>
		public static string GetString1823()
		{
			return LazyStringTable.StringCache[1823] ?? LazyStringTable.LoadString(1823, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1824, preset to "1824".
		/// </summary>
		public static string GetString1824()
		{
			return LazyStringTable.StringCache[1824] ?? LazyStringTable.LoadString(1824, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1825, preset to "1825".
		/// </summary>
		public static string GetString1825()
		{
			return LazyStringTable.StringCache[1825] ?? LazyStringTable.LoadString(1825, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1826, preset to "1826".
		/// </summary>
		public static string GetString1826()
		{
			return LazyStringTable.StringCache[1826] ?? LazyStringTable.LoadString(1826, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1827, preset to "1827".
		/// </summary>
		public static string GetString1827()
		{
			return LazyStringTable.StringCache[1827] ?? LazyStringTable.LoadString(1827, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1828, preset to "1828".
		/// </summary>
		public static string GetString1828()
		{
			return LazyStringTable.StringCache[1828] ?? LazyStringTable.LoadString(1828, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1829, preset to "1829".
		/// </summary>
		public static string GetString1829()
		{
			return LazyStringTable.StringCache[1829] ?? LazyStringTable.LoadString(1829, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1830, preset to "1830".
		/// </summary>
		public static string GetString1830()
		{
			return LazyStringTable.StringCache[1830] ?? LazyStringTable.LoadString(1830, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1831, preset to "1831".
		/// </summary>
		public static string GetString1831()
		{
			return LazyStringTable.StringCache[1831] ?? LazyStringTable.LoadString(1831, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1832, preset to "1832".
		/// </summary>
		public static string GetString1832()
		{
			return LazyStringTable.StringCache[1832] ?? LazyStringTable.LoadString(1832, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1833, preset to "1833".
		/// </summary>
		public static string GetString1833()
		{
			return LazyStringTable.StringCache[1833] ?? LazyStringTable.LoadString(1833, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1834, preset to "1834".
		/// </summary>
		public static string GetString1834()
		{
			return LazyStringTable.StringCache[1834] ?? LazyStringTable.LoadString(1834, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1835, preset to "1835".
		/// </summary>
		public static string GetString1835()
		{
			return LazyStringTable.StringCache[1835] ?? LazyStringTable.LoadString(1835, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1836, preset to "1836".
		/// </summary>
		public static string GetString1836()
		{
			return LazyStringTable.StringCache[1836] ?? LazyStringTable.LoadString(1836, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1837, preset to "1837".
		/// </summary>
		public static string GetString1837()
		{
			return LazyStringTable.StringCache[1837] ?? LazyStringTable.LoadString(1837, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1838, preset to "1838".
		/// </summary>
		public static string GetString1838()
		{
			return LazyStringTable.StringCache[1838] ?? LazyStringTable.LoadString(1838, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1839, preset to "1839".
		/// </summary>
		public static string GetString1839()
		{
			return LazyStringTable.StringCache[1839] ?? LazyStringTable.LoadString(1839, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1840, preset to "1840".
		/// </summary>
		public static string GetString1840()
		{
			return LazyStringTable.StringCache[1840] ?? LazyStringTable.LoadString(1840, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1841, preset to "1841".
		/// </summary>
		public static string GetString1841()
		{
			return LazyStringTable.StringCache[1841] ?? LazyStringTable.LoadString(1841, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1842, preset to "1842".
		/// </summary>
		public static string GetString1842()
		{
			return LazyStringTable.StringCache[1842] ?? LazyStringTable.LoadString(1842, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1843, preset to "1843".
		/// </summary>
		public static string GetString1843()
		{
			return LazyStringTable.StringCache[1843] ?? LazyStringTable.LoadString(1843, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1844, preset to "1844".
		/// </summary>
		public static string GetString1844()
		{
			return LazyStringTable.StringCache[1844] ?? LazyStringTable.LoadString(1844, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1845, preset to "1845".
		/// </summary>
		public static string GetString1845()
		{
			return LazyStringTable.StringCache[1845] ?? LazyStringTable.LoadString(1845, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1846, preset to "1846".
		/// </summary>
		public static string GetString1846()
		{
			return LazyStringTable.StringCache[1846] ?? LazyStringTable.LoadString(1846, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1847, preset to "1847".
		/// </summary>
		public static string GetString1847()
		{
			return LazyStringTable.StringCache[1847] ?? LazyStringTable.LoadString(1847, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1848, preset to "1848".
		/// </summary>
		public static string GetString1848()
		{
			return LazyStringTable.StringCache[1848] ?? LazyStringTable.LoadString(1848, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1849, preset to "1849".
		/// </summary>
		public static string GetString1849()
		{
			return LazyStringTable.StringCache[1849] ?? LazyStringTable.LoadString(1849, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1850, preset to "1850".
		/// </summary>
		public static string GetString1850()
		{
			return LazyStringTable.StringCache[1850] ?? LazyStringTable.LoadString(1850, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1852, preset to "1852".
		/// </summary>
		public static string GetString1852()
		{
			return LazyStringTable.StringCache[1852] ?? LazyStringTable.LoadString(1852, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1858, preset to "1858".
		/// </summary>
		public static string GetString1858()
		{
			return LazyStringTable.StringCache[1858] ?? LazyStringTable.LoadString(1858, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1860, preset to "1860".
		/// </summary>
		public static string GetString1860()
		{
			return LazyStringTable.StringCache[1860] ?? LazyStringTable.LoadString(1860, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1865, preset to "1865".
		/// </summary>
		public static string GetString1865()
		{
			return LazyStringTable.StringCache[1865] ?? LazyStringTable.LoadString(1865, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1900, preset to "1900".
		/// </summary>
		public static string GetString1900()
		{
			return LazyStringTable.StringCache[1900] ?? LazyStringTable.LoadString(1900, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1927, preset to "1927".
		/// </summary>
		public static string GetString1927()
		{
			return LazyStringTable.StringCache[1927] ?? LazyStringTable.LoadString(1927, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1928, preset to "1928".
		/// </summary>
		public static string GetString1928()
		{
			return LazyStringTable.StringCache[1928] ?? LazyStringTable.LoadString(1928, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1952, preset to "1952".
		/// </summary>
		public static string GetString1952()
		{
			return LazyStringTable.StringCache[1952] ?? LazyStringTable.LoadString(1952, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1953, preset to "1953".
		/// </summary>
		public static string GetString1953()
		{
			return LazyStringTable.StringCache[1953] ?? LazyStringTable.LoadString(1953, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1958, preset to "1958".
		/// </summary>
		public static string GetString1958()
		{
			return LazyStringTable.StringCache[1958] ?? LazyStringTable.LoadString(1958, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1959, preset to "1959".
		/// </summary>
		public static string GetString1959()
		{
			return LazyStringTable.StringCache[1959] ?? LazyStringTable.LoadString(1959, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1960, preset to "1960".
		/// </summary>
		public static string GetString1960()
		{
			return LazyStringTable.StringCache[1960] ?? LazyStringTable.LoadString(1960, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1961, preset to "1961".
		/// </summary>
		public static string GetString1961()
		{
			return LazyStringTable.StringCache[1961] ?? LazyStringTable.LoadString(1961, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1962, preset to "1962".
		/// </summary>
		public static string GetString1962()
		{
			return LazyStringTable.StringCache[1962] ?? LazyStringTable.LoadString(1962, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1963, preset to "1963".
		/// </summary>
		public static string GetString1963()
		{
			return LazyStringTable.StringCache[1963] ?? LazyStringTable.LoadString(1963, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1964, preset to "1964".
		/// </summary>
		public static string GetString1964()
		{
			return LazyStringTable.StringCache[1964] ?? LazyStringTable.LoadString(1964, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1965, preset to "1965".
		/// </summary>
		public static string GetString1965()
		{
			return LazyStringTable.StringCache[1965] ?? LazyStringTable.LoadString(1965, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1966, preset to "1966".
		/// </summary>
		public static string GetString1966()
		{
			return LazyStringTable.StringCache[1966] ?? LazyStringTable.LoadString(1966, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1967, preset to "1967".
		/// </summary>
		public static string GetString1967()
		{
			return LazyStringTable.StringCache[1967] ?? LazyStringTable.LoadString(1967, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1968, preset to "1968".
		/// </summary>
		public static string GetString1968()
		{
			return LazyStringTable.StringCache[1968] ?? LazyStringTable.LoadString(1968, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1969, preset to "1969".
		/// </summary>
		public static string GetString1969()
		{
			return LazyStringTable.StringCache[1969] ?? LazyStringTable.LoadString(1969, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1970, preset to "1970".
		/// </summary>
		public static string GetString1970()
		{
			return LazyStringTable.StringCache[1970] ?? LazyStringTable.LoadString(1970, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1971, preset to "1971".
		/// </summary>
		public static string GetString1971()
		{
			return LazyStringTable.StringCache[1971] ?? LazyStringTable.LoadString(1971, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1972, preset to "1972".
		/// </summary>
		public static string GetString1972()
		{
			return LazyStringTable.StringCache[1972] ?? LazyStringTable.LoadString(1972, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1973, preset to "1973".
		/// </summary>
		public static string GetString1973()
		{
			return LazyStringTable.StringCache[1973] ?? LazyStringTable.LoadString(1973, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1974, preset to "1974".
		/// </summary>
		public static string GetString1974()
		{
			return LazyStringTable.StringCache[1974] ?? LazyStringTable.LoadString(1974, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1975, preset to "1975".
		/// </summary>
		public static string GetString1975()
		{
			return LazyStringTable.StringCache[1975] ?? LazyStringTable.LoadString(1975, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1976, preset to "1976".
		/// </summary>
		public static string GetString1976()
		{
			return LazyStringTable.StringCache[1976] ?? LazyStringTable.LoadString(1976, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1977, preset to "1977".
		/// </summary>
		public static string GetString1977()
		{
			return LazyStringTable.StringCache[1977] ?? LazyStringTable.LoadString(1977, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1978, preset to "1978".
		/// </summary>
		public static string GetString1978()
		{
			return LazyStringTable.StringCache[1978] ?? LazyStringTable.LoadString(1978, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1981, preset to "1981".
		/// </summary>
		public static string GetString1981()
		{
			return LazyStringTable.StringCache[1981] ?? LazyStringTable.LoadString(1981, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1982, preset to "1982".
		/// </summary>
		public static string GetString1982()
		{
			return LazyStringTable.StringCache[1982] ?? LazyStringTable.LoadString(1982, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1983, preset to "1983".
		/// </summary>
		public static string GetString1983()
		{
			return LazyStringTable.StringCache[1983] ?? LazyStringTable.LoadString(1983, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1986, preset to "1986".
		/// </summary>
		public static string GetString1986()
		{
			return LazyStringTable.StringCache[1986] ?? LazyStringTable.LoadString(1986, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1987, preset to "1987".
		/// </summary>
		public static string GetString1987()
		{
			return LazyStringTable.StringCache[1987] ?? LazyStringTable.LoadString(1987, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1991, preset to "1991".
		/// </summary>
		public static string GetString1991()
		{
			return LazyStringTable.StringCache[1991] ?? LazyStringTable.LoadString(1991, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1992, preset to "1992".
		/// </summary>
		public static string GetString1992()
		{
			return LazyStringTable.StringCache[1992] ?? LazyStringTable.LoadString(1992, 6785, 0);
		}

		/// <summary>
		/// Returns slot 1996, preset to "1996".
		/// </summary>
		public static string GetString1996()
		{
			return LazyStringTable.StringCache[1996] ?? LazyStringTable.LoadString(1996, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2000, preset to "2000".
		/// </summary>
		public static string GetString2000()
		{
			return LazyStringTable.StringCache[2000] ?? LazyStringTable.LoadString(2000, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2007, preset to "2007".
		/// </summary>
		public static string GetString2007()
		{
			return LazyStringTable.StringCache[2007] ?? LazyStringTable.LoadString(2007, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2008, preset to "2008".
		/// </summary>
		public static string GetString2008()
		{
			return LazyStringTable.StringCache[2008] ?? LazyStringTable.LoadString(2008, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2012, preset to "2012".
		/// </summary>
		public static string GetString2012()
		{
			return LazyStringTable.StringCache[2012] ?? LazyStringTable.LoadString(2012, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2032, preset to "2032".
		/// </summary>
		public static string GetString2032()
		{
			return LazyStringTable.StringCache[2032] ?? LazyStringTable.LoadString(2032, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2033, preset to "2033".
		/// </summary>
		public static string GetString2033()
		{
			return LazyStringTable.StringCache[2033] ?? LazyStringTable.LoadString(2033, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2034, preset to "2034".
		/// </summary>
		public static string GetString2034()
		{
			return LazyStringTable.StringCache[2034] ?? LazyStringTable.LoadString(2034, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2038, preset to "2038".
		/// </summary>
		public static string GetString2038()
		{
			return LazyStringTable.StringCache[2038] ?? LazyStringTable.LoadString(2038, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2042, preset to "2042".
		/// </summary>
		public static string GetString2042()
		{
			return LazyStringTable.StringCache[2042] ?? LazyStringTable.LoadString(2042, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2045, preset to "2045".
		/// </summary>
		public static string GetString2045()
		{
			return LazyStringTable.StringCache[2045] ?? LazyStringTable.LoadString(2045, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2080, preset to "2080".
		/// </summary>
		public static string GetString2080()
		{
			return LazyStringTable.StringCache[2080] ?? LazyStringTable.LoadString(2080, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2081, preset to "2081".
		/// </summary>
		public static string GetString2081()
		{
			return LazyStringTable.StringCache[2081] ?? LazyStringTable.LoadString(2081, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2082, preset to "2082".
		/// </summary>
		public static string GetString2082()
		{
			return LazyStringTable.StringCache[2082] ?? LazyStringTable.LoadString(2082, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2102, preset to "2102".
		/// </summary>
		public static string GetString2102()
		{
			return LazyStringTable.StringCache[2102] ?? LazyStringTable.LoadString(2102, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2103, preset to "2103".
		/// </summary>
		public static string GetString2103()
		{
			return LazyStringTable.StringCache[2103] ?? LazyStringTable.LoadString(2103, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2104, preset to "2104".
		/// </summary>
		public static string GetString2104()
		{
			return LazyStringTable.StringCache[2104] ?? LazyStringTable.LoadString(2104, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2105, preset to "2105".
		/// </summary>
		public static string GetString2105()
		{
			return LazyStringTable.StringCache[2105] ?? LazyStringTable.LoadString(2105, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2106, preset to "2106".
		/// </summary>
		public static string GetString2106()
		{
			return LazyStringTable.StringCache[2106] ?? LazyStringTable.LoadString(2106, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2107, preset to "2107".
		/// </summary>
		public static string GetString2107()
		{
			return LazyStringTable.StringCache[2107] ?? LazyStringTable.LoadString(2107, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2108, preset to "2108".
		/// </summary>
		public static string GetString2108()
		{
			return LazyStringTable.StringCache[2108] ?? LazyStringTable.LoadString(2108, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2109, preset to "2109".
		/// </summary>
		public static string GetString2109()
		{
			return LazyStringTable.StringCache[2109] ?? LazyStringTable.LoadString(2109, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2110, preset to "2110".
		/// </summary>
		public static string GetString2110()
		{
			return LazyStringTable.StringCache[2110] ?? LazyStringTable.LoadString(2110, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2111, preset to "2111".
		/// </summary>
		public static string GetString2111()
		{
			return LazyStringTable.StringCache[2111] ?? LazyStringTable.LoadString(2111, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2112, preset to "2112".
		/// </summary>
		public static string GetString2112()
		{
			return LazyStringTable.StringCache[2112] ?? LazyStringTable.LoadString(2112, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2113, preset to "2113".
		/// </summary>
		public static string GetString2113()
		{
			return LazyStringTable.StringCache[2113] ?? LazyStringTable.LoadString(2113, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2114, preset to "2114".
		/// </summary>
		public static string GetString2114()
		{
			return LazyStringTable.StringCache[2114] ?? LazyStringTable.LoadString(2114, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2115, preset to "2115".
		/// </summary>
		public static string GetString2115()
		{
			return LazyStringTable.StringCache[2115] ?? LazyStringTable.LoadString(2115, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2116, preset to "2116".
		/// </summary>
		public static string GetString2116()
		{
			return LazyStringTable.StringCache[2116] ?? LazyStringTable.LoadString(2116, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2117, preset to "2117".
		/// </summary>
		public static string GetString2117()
		{
			return LazyStringTable.StringCache[2117] ?? LazyStringTable.LoadString(2117, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2118, preset to "2118".
		/// </summary>
		public static string GetString2118()
		{
			return LazyStringTable.StringCache[2118] ?? LazyStringTable.LoadString(2118, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2119, preset to "2119".
		/// </summary>
		public static string GetString2119()
		{
			return LazyStringTable.StringCache[2119] ?? LazyStringTable.LoadString(2119, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2120, preset to "2120".
		/// </summary>
		public static string GetString2120()
		{
			return LazyStringTable.StringCache[2120] ?? LazyStringTable.LoadString(2120, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2121, preset to "2121".
		/// </summary>
		public static string GetString2121()
		{
			return LazyStringTable.StringCache[2121] ?? LazyStringTable.LoadString(2121, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2122, preset to "2122".
		/// </summary>
		public static string GetString2122()
		{
			return LazyStringTable.StringCache[2122] ?? LazyStringTable.LoadString(2122, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2123, preset to "2123".
		/// </summary>
		public static string GetString2123()
		{
			return LazyStringTable.StringCache[2123] ?? LazyStringTable.LoadString(2123, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2124, preset to "2124".
		/// </summary>
		public static string GetString2124()
		{
			return LazyStringTable.StringCache[2124] ?? LazyStringTable.LoadString(2124, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2125, preset to "2125".
		/// </summary>
		public static string GetString2125()
		{
			return LazyStringTable.StringCache[2125] ?? LazyStringTable.LoadString(2125, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2126, preset to "2126".
		/// </summary>
		public static string GetString2126()
		{
			return LazyStringTable.StringCache[2126] ?? LazyStringTable.LoadString(2126, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2127, preset to "2127".
		/// </summary>
		public static string GetString2127()
		{
			return LazyStringTable.StringCache[2127] ?? LazyStringTable.LoadString(2127, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2128, preset to "2128".
		/// </summary>
		public static string GetString2128()
		{
			return LazyStringTable.StringCache[2128] ?? LazyStringTable.LoadString(2128, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2129, preset to "2129".
		/// </summary>
		public static string GetString2129()
		{
			return LazyStringTable.StringCache[2129] ?? LazyStringTable.LoadString(2129, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2130, preset to "2130".
		/// </summary>
		public static string GetString2130()
		{
			return LazyStringTable.StringCache[2130] ?? LazyStringTable.LoadString(2130, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2131, preset to "2131".
		/// </summary>
		public static string GetString2131()
		{
			return LazyStringTable.StringCache[2131] ?? LazyStringTable.LoadString(2131, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2132, preset to "2132".
		/// </summary>
		public static string GetString2132()
		{
			return LazyStringTable.StringCache[2132] ?? LazyStringTable.LoadString(2132, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2133, preset to "2133".
		/// </summary>
		public static string GetString2133()
		{
			return LazyStringTable.StringCache[2133] ?? LazyStringTable.LoadString(2133, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2134, preset to "2134".
		/// </summary>
		public static string GetString2134()
		{
			return LazyStringTable.StringCache[2134] ?? LazyStringTable.LoadString(2134, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2135, preset to "2135".
		/// </summary>
		public static string GetString2135()
		{
			return LazyStringTable.StringCache[2135] ?? LazyStringTable.LoadString(2135, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2136, preset to "2136".
		/// </summary>
		public static string GetString2136()
		{
			return LazyStringTable.StringCache[2136] ?? LazyStringTable.LoadString(2136, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2137, preset to "2137".
		/// </summary>
		public static string GetString2137()
		{
			return LazyStringTable.StringCache[2137] ?? LazyStringTable.LoadString(2137, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2138, preset to "2138".
		/// </summary>
		public static string GetString2138()
		{
			return LazyStringTable.StringCache[2138] ?? LazyStringTable.LoadString(2138, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2139, preset to "2139".
		/// </summary>
		public static string GetString2139()
		{
			return LazyStringTable.StringCache[2139] ?? LazyStringTable.LoadString(2139, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2140, preset to "2140".
		/// </summary>
		public static string GetString2140()
		{
			return LazyStringTable.StringCache[2140] ?? LazyStringTable.LoadString(2140, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2141, preset to "2141".
		/// </summary>
		public static string GetString2141()
		{
			return LazyStringTable.StringCache[2141] ?? LazyStringTable.LoadString(2141, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2142, preset to "2142".
		/// </summary>
		public static string GetString2142()
		{
			return LazyStringTable.StringCache[2142] ?? LazyStringTable.LoadString(2142, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2143, preset to "2143".
		/// </summary>
		public static string GetString2143()
		{
			return LazyStringTable.StringCache[2143] ?? LazyStringTable.LoadString(2143, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2144, preset to "2144".
		/// </summary>
		public static string GetString2144()
		{
			return LazyStringTable.StringCache[2144] ?? LazyStringTable.LoadString(2144, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2145, preset to "2145".
		/// </summary>
		public static string GetString2145()
		{
			return LazyStringTable.StringCache[2145] ?? LazyStringTable.LoadString(2145, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2146, preset to "2146".
		/// </summary>
		public static string GetString2146()
		{
			return LazyStringTable.StringCache[2146] ?? LazyStringTable.LoadString(2146, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2147, preset to "2147".
		/// </summary>
		public static string GetString2147()
		{
			return LazyStringTable.StringCache[2147] ?? LazyStringTable.LoadString(2147, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2148, preset to "2148".
		/// </summary>
		public static string GetString2148()
		{
			return LazyStringTable.StringCache[2148] ?? LazyStringTable.LoadString(2148, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2149, preset to "2149".
		/// </summary>
		public static string GetString2149()
		{
			return LazyStringTable.StringCache[2149] ?? LazyStringTable.LoadString(2149, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2150, preset to "2150".
		/// </summary>
		public static string GetString2150()
		{
			return LazyStringTable.StringCache[2150] ?? LazyStringTable.LoadString(2150, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2151, preset to "2151".
		/// </summary>
		public static string GetString2151()
		{
			return LazyStringTable.StringCache[2151] ?? LazyStringTable.LoadString(2151, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2152, preset to "2152".
		/// </summary>
		public static string GetString2152()
		{
			return LazyStringTable.StringCache[2152] ?? LazyStringTable.LoadString(2152, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2153, preset to "2153".
		/// </summary>
		public static string GetString2153()
		{
			return LazyStringTable.StringCache[2153] ?? LazyStringTable.LoadString(2153, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2154, preset to "2154".
		/// </summary>
		public static string GetString2154()
		{
			return LazyStringTable.StringCache[2154] ?? LazyStringTable.LoadString(2154, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2155, preset to "2155".
		/// </summary>
		public static string GetString2155()
		{
			return LazyStringTable.StringCache[2155] ?? LazyStringTable.LoadString(2155, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2156, preset to "2156".
		/// </summary>
		public static string GetString2156()
		{
			return LazyStringTable.StringCache[2156] ?? LazyStringTable.LoadString(2156, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2157, preset to "2157".
		/// </summary>
		public static string GetString2157()
		{
			return LazyStringTable.StringCache[2157] ?? LazyStringTable.LoadString(2157, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2158, preset to "2158".
		/// </summary>
		public static string GetString2158()
		{
			return LazyStringTable.StringCache[2158] ?? LazyStringTable.LoadString(2158, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2159, preset to "2159".
		/// </summary>
		public static string GetString2159()
		{
			return LazyStringTable.StringCache[2159] ?? LazyStringTable.LoadString(2159, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2160, preset to "2160".
		/// </summary>
		public static string GetString2160()
		{
			return LazyStringTable.StringCache[2160] ?? LazyStringTable.LoadString(2160, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2161, preset to "2161".
		/// </summary>
		public static string GetString2161()
		{
			return LazyStringTable.StringCache[2161] ?? LazyStringTable.LoadString(2161, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2162, preset to "2162".
		/// </summary>
		public static string GetString2162()
		{
			return LazyStringTable.StringCache[2162] ?? LazyStringTable.LoadString(2162, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2163, preset to "2163".
		/// </summary>
		public static string GetString2163()
		{
			return LazyStringTable.StringCache[2163] ?? LazyStringTable.LoadString(2163, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2164, preset to "2164".
		/// </summary>
		public static string GetString2164()
		{
			return LazyStringTable.StringCache[2164] ?? LazyStringTable.LoadString(2164, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2165, preset to "2165".
		/// </summary>
		public static string GetString2165()
		{
			return LazyStringTable.StringCache[2165] ?? LazyStringTable.LoadString(2165, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2166, preset to "2166".
		/// </summary>
		public static string GetString2166()
		{
			return LazyStringTable.StringCache[2166] ?? LazyStringTable.LoadString(2166, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2167, preset to "2167".
		/// </summary>
		public static string GetString2167()
		{
			return LazyStringTable.StringCache[2167] ?? LazyStringTable.LoadString(2167, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2168, preset to "2168".
		/// </summary>
		public static string GetString2168()
		{
			return LazyStringTable.StringCache[2168] ?? LazyStringTable.LoadString(2168, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2169, preset to "2169".
		/// </summary>
		public static string GetString2169()
		{
			return LazyStringTable.StringCache[2169] ?? LazyStringTable.LoadString(2169, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2170, preset to "2170".
		/// </summary>
		public static string GetString2170()
		{
			return LazyStringTable.StringCache[2170] ?? LazyStringTable.LoadString(2170, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2171, preset to "2171".
		/// </summary>
		public static string GetString2171()
		{
			return LazyStringTable.StringCache[2171] ?? LazyStringTable.LoadString(2171, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2172, preset to "2172".
		/// </summary>
		public static string GetString2172()
		{
			return LazyStringTable.StringCache[2172] ?? LazyStringTable.LoadString(2172, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2173, preset to "2173".
		/// </summary>
		public static string GetString2173()
		{
			return LazyStringTable.StringCache[2173] ?? LazyStringTable.LoadString(2173, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2174, preset to "2174".
		/// </summary>
		public static string GetString2174()
		{
			return LazyStringTable.StringCache[2174] ?? LazyStringTable.LoadString(2174, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2175, preset to "2175".
		/// </summary>
		public static string GetString2175()
		{
			return LazyStringTable.StringCache[2175] ?? LazyStringTable.LoadString(2175, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2176, preset to "2176".
		/// </summary>
		public static string GetString2176()
		{
			return LazyStringTable.StringCache[2176] ?? LazyStringTable.LoadString(2176, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2177, preset to "2177".
		/// </summary>
		public static string GetString2177()
		{
			return LazyStringTable.StringCache[2177] ?? LazyStringTable.LoadString(2177, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2178, preset to "2178".
		/// </summary>
		public static string GetString2178()
		{
			return LazyStringTable.StringCache[2178] ?? LazyStringTable.LoadString(2178, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2179, preset to "2179".
		/// </summary>
		public static string GetString2179()
		{
			return LazyStringTable.StringCache[2179] ?? LazyStringTable.LoadString(2179, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2180, preset to "2180".
		/// </summary>
		public static string GetString2180()
		{
			return LazyStringTable.StringCache[2180] ?? LazyStringTable.LoadString(2180, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2181, preset to "2181".
		/// </summary>
		public static string GetString2181()
		{
			return LazyStringTable.StringCache[2181] ?? LazyStringTable.LoadString(2181, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2182, preset to "2182".
		/// </summary>
		public static string GetString2182()
		{
			return LazyStringTable.StringCache[2182] ?? LazyStringTable.LoadString(2182, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2183, preset to "2183".
		/// </summary>
		public static string GetString2183()
		{
			return LazyStringTable.StringCache[2183] ?? LazyStringTable.LoadString(2183, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2184, preset to "2184".
		/// </summary>
		public static string GetString2184()
		{
			return LazyStringTable.StringCache[2184] ?? LazyStringTable.LoadString(2184, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2185, preset to "2185".
		/// </summary>
		public static string GetString2185()
		{
			return LazyStringTable.StringCache[2185] ?? LazyStringTable.LoadString(2185, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2186, preset to "2186".
		/// </summary>
		public static string GetString2186()
		{
			return LazyStringTable.StringCache[2186] ?? LazyStringTable.LoadString(2186, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2187, preset to "2187".
		/// </summary>
		public static string GetString2187()
		{
			return LazyStringTable.StringCache[2187] ?? LazyStringTable.LoadString(2187, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2188, preset to "2188".
		/// </summary>
		public static string GetString2188()
		{
			return LazyStringTable.StringCache[2188] ?? LazyStringTable.LoadString(2188, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2189, preset to "2189".
		/// </summary>
		public static string GetString2189()
		{
			return LazyStringTable.StringCache[2189] ?? LazyStringTable.LoadString(2189, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2190, preset to "2190".
		/// </summary>
		public static string GetString2190()
		{
			return LazyStringTable.StringCache[2190] ?? LazyStringTable.LoadString(2190, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2191, preset to "2191".
		/// </summary>
		public static string GetString2191()
		{
			return LazyStringTable.StringCache[2191] ?? LazyStringTable.LoadString(2191, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2192, preset to "2192".
		/// </summary>
		public static string GetString2192()
		{
			return LazyStringTable.StringCache[2192] ?? LazyStringTable.LoadString(2192, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2193, preset to "2193".
		/// </summary>
		public static string GetString2193()
		{
			return LazyStringTable.StringCache[2193] ?? LazyStringTable.LoadString(2193, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2194, preset to "2194".
		/// </summary>
		public static string GetString2194()
		{
			return LazyStringTable.StringCache[2194] ?? LazyStringTable.LoadString(2194, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2195, preset to "2195".
		/// </summary>
		public static string GetString2195()
		{
			return LazyStringTable.StringCache[2195] ?? LazyStringTable.LoadString(2195, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2196, preset to "2196".
		/// </summary>
		public static string GetString2196()
		{
			return LazyStringTable.StringCache[2196] ?? LazyStringTable.LoadString(2196, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2197, preset to "2197".
		/// </summary>
		public static string GetString2197()
		{
			return LazyStringTable.StringCache[2197] ?? LazyStringTable.LoadString(2197, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2198, preset to "2198".
		/// </summary>
		public static string GetString2198()
		{
			return LazyStringTable.StringCache[2198] ?? LazyStringTable.LoadString(2198, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2199, preset to "2199".
		/// </summary>
		public static string GetString2199()
		{
			return LazyStringTable.StringCache[2199] ?? LazyStringTable.LoadString(2199, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2200, preset to "2200".
		/// </summary>
		public static string GetString2200()
		{
			return LazyStringTable.StringCache[2200] ?? LazyStringTable.LoadString(2200, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2201, preset to "2201".
		/// </summary>
		public static string GetString2201()
		{
			return LazyStringTable.StringCache[2201] ?? LazyStringTable.LoadString(2201, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2202, preset to "2202".
		/// </summary>
		public static string GetString2202()
		{
			return LazyStringTable.StringCache[2202] ?? LazyStringTable.LoadString(2202, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2203, preset to "2203".
		/// </summary>
		public static string GetString2203()
		{
			return LazyStringTable.StringCache[2203] ?? LazyStringTable.LoadString(2203, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2204, preset to "2204".
		/// </summary>
		public static string GetString2204()
		{
			return LazyStringTable.StringCache[2204] ?? LazyStringTable.LoadString(2204, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2205, preset to "2205".
		/// </summary>
		public static string GetString2205()
		{
			return LazyStringTable.StringCache[2205] ?? LazyStringTable.LoadString(2205, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2206, preset to "2206".
		/// </summary>
		public static string GetString2206()
		{
			return LazyStringTable.StringCache[2206] ?? LazyStringTable.LoadString(2206, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2207, preset to "2207".
		/// </summary>
		public static string GetString2207()
		{
			return LazyStringTable.StringCache[2207] ?? LazyStringTable.LoadString(2207, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2208, preset to "2208".
		/// </summary>
		public static string GetString2208()
		{
			return LazyStringTable.StringCache[2208] ?? LazyStringTable.LoadString(2208, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2209, preset to "2209".
		/// </summary>
		public static string GetString2209()
		{
			return LazyStringTable.StringCache[2209] ?? LazyStringTable.LoadString(2209, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2210, preset to "2210".
		/// </summary>
		public static string GetString2210()
		{
			return LazyStringTable.StringCache[2210] ?? LazyStringTable.LoadString(2210, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2211, preset to "2211".
		/// </summary>
		public static string GetString2211()
		{
			return LazyStringTable.StringCache[2211] ?? LazyStringTable.LoadString(2211, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2212, preset to "2212".
		/// </summary>
		public static string GetString2212()
		{
			return LazyStringTable.StringCache[2212] ?? LazyStringTable.LoadString(2212, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2213, preset to "2213".
		/// </summary>
		public static string GetString2213()
		{
			return LazyStringTable.StringCache[2213] ?? LazyStringTable.LoadString(2213, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2214, preset to "2214".
		/// </summary>
		public static string GetString2214()
		{
			return LazyStringTable.StringCache[2214] ?? LazyStringTable.LoadString(2214, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2215, preset to "2215".
		/// </summary>
		public static string GetString2215()
		{
			return LazyStringTable.StringCache[2215] ?? LazyStringTable.LoadString(2215, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2216, preset to "2216".
		/// </summary>
		public static string GetString2216()
		{
			return LazyStringTable.StringCache[2216] ?? LazyStringTable.LoadString(2216, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2217, preset to "2217".
		/// </summary>
		public static string GetString2217()
		{
			return LazyStringTable.StringCache[2217] ?? LazyStringTable.LoadString(2217, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2218, preset to "2218".
		/// </summary>
		public static string GetString2218()
		{
			return LazyStringTable.StringCache[2218] ?? LazyStringTable.LoadString(2218, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2219, preset to "2219".
		/// </summary>
		public static string GetString2219()
		{
			return LazyStringTable.StringCache[2219] ?? LazyStringTable.LoadString(2219, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2220, preset to "2220".
		/// </summary>
		public static string GetString2220()
		{
			return LazyStringTable.StringCache[2220] ?? LazyStringTable.LoadString(2220, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2221, preset to "2221".
		/// </summary>
		public static string GetString2221()
		{
			return LazyStringTable.StringCache[2221] ?? LazyStringTable.LoadString(2221, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2222, preset to "2222".
		/// </summary>
		public static string GetString2222()
		{
			return LazyStringTable.StringCache[2222] ?? LazyStringTable.LoadString(2222, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2223, preset to "2223".
		/// </summary>
		public static string GetString2223()
		{
			return LazyStringTable.StringCache[2223] ?? LazyStringTable.LoadString(2223, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2224, preset to "2224".
		/// </summary>
		public static string GetString2224()
		{
			return LazyStringTable.StringCache[2224] ?? LazyStringTable.LoadString(2224, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2225, preset to "2225".
		/// </summary>
		public static string GetString2225()
		{
			return LazyStringTable.StringCache[2225] ?? LazyStringTable.LoadString(2225, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2226, preset to "2226".
		/// </summary>
		public static string GetString2226()
		{
			return LazyStringTable.StringCache[2226] ?? LazyStringTable.LoadString(2226, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2227, preset to "2227".
		/// </summary>
		public static string GetString2227()
		{
			return LazyStringTable.StringCache[2227] ?? LazyStringTable.LoadString(2227, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2228, preset to "2228".
		/// </summary>
		public static string GetString2228()
		{
			return LazyStringTable.StringCache[2228] ?? LazyStringTable.LoadString(2228, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2229, preset to "2229".
		/// </summary>
		public static string GetString2229()
		{
			return LazyStringTable.StringCache[2229] ?? LazyStringTable.LoadString(2229, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2230, preset to "2230".
		/// </summary>
		public static string GetString2230()
		{
			return LazyStringTable.StringCache[2230] ?? LazyStringTable.LoadString(2230, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2231, preset to "2231".
		/// </summary>
		public static string GetString2231()
		{
			return LazyStringTable.StringCache[2231] ?? LazyStringTable.LoadString(2231, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2232, preset to "2232".
		/// </summary>
		public static string GetString2232()
		{
			return LazyStringTable.StringCache[2232] ?? LazyStringTable.LoadString(2232, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2233, preset to "2233".
		/// </summary>
		public static string GetString2233()
		{
			return LazyStringTable.StringCache[2233] ?? LazyStringTable.LoadString(2233, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2234, preset to "2234".
		/// </summary>
		public static string GetString2234()
		{
			return LazyStringTable.StringCache[2234] ?? LazyStringTable.LoadString(2234, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2235, preset to "2235".
		/// </summary>
		public static string GetString2235()
		{
			return LazyStringTable.StringCache[2235] ?? LazyStringTable.LoadString(2235, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2236, preset to "2236".
		/// </summary>
		public static string GetString2236()
		{
			return LazyStringTable.StringCache[2236] ?? LazyStringTable.LoadString(2236, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2237, preset to "2237".
		/// </summary>
		public static string GetString2237()
		{
			return LazyStringTable.StringCache[2237] ?? LazyStringTable.LoadString(2237, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2238, preset to "2238".
		/// </summary>
		public static string GetString2238()
		{
			return LazyStringTable.StringCache[2238] ?? LazyStringTable.LoadString(2238, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2239, preset to "2239".
		/// </summary>
		public static string GetString2239()
		{
			return LazyStringTable.StringCache[2239] ?? LazyStringTable.LoadString(2239, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2240, preset to "2240".
		/// </summary>
		public static string GetString2240()
		{
			return LazyStringTable.StringCache[2240] ?? LazyStringTable.LoadString(2240, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2327, preset to "2327".
		/// </summary>
		public static string GetString2327()
		{
			return LazyStringTable.StringCache[2327] ?? LazyStringTable.LoadString(2327, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2336, preset to "2336".
		/// </summary>
		public static string GetString2336()
		{
			return LazyStringTable.StringCache[2336] ?? LazyStringTable.LoadString(2336, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2337, preset to "2337".
		/// </summary>
		public static string GetString2337()
		{
			return LazyStringTable.StringCache[2337] ?? LazyStringTable.LoadString(2337, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2338, preset to "2338".
		/// </summary>
		public static string GetString2338()
		{
			return LazyStringTable.StringCache[2338] ?? LazyStringTable.LoadString(2338, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2339, preset to "2339".
		/// </summary>
		public static string GetString2339()
		{
			return LazyStringTable.StringCache[2339] ?? LazyStringTable.LoadString(2339, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2340, preset to "2340".
		/// </summary>
		public static string GetString2340()
		{
			return LazyStringTable.StringCache[2340] ?? LazyStringTable.LoadString(2340, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2350, preset to "2350".
		/// </summary>
		public static string GetString2350()
		{
			return LazyStringTable.StringCache[2350] ?? LazyStringTable.LoadString(2350, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2353, preset to "2353".
		/// </summary>
		public static string GetString2353()
		{
			return LazyStringTable.StringCache[2353] ?? LazyStringTable.LoadString(2353, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2354, preset to "2354".
		/// </summary>
		public static string GetString2354()
		{
			return LazyStringTable.StringCache[2354] ?? LazyStringTable.LoadString(2354, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2355, preset to "2355".
		/// </summary>
		public static string GetString2355()
		{
			return LazyStringTable.StringCache[2355] ?? LazyStringTable.LoadString(2355, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2356, preset to "2356".
		/// </summary>
		public static string GetString2356()
		{
			return LazyStringTable.StringCache[2356] ?? LazyStringTable.LoadString(2356, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2357, preset to "2357".
		/// </summary>
		public static string GetString2357()
		{
			return LazyStringTable.StringCache[2357] ?? LazyStringTable.LoadString(2357, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2358, preset to "2358".
		/// </summary>
		public static string GetString2358()
		{
			return LazyStringTable.StringCache[2358] ?? LazyStringTable.LoadString(2358, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2359, preset to "2359".
		/// </summary>
		public static string GetString2359()
		{
			return LazyStringTable.StringCache[2359] ?? LazyStringTable.LoadString(2359, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2360, preset to "2360".
		/// </summary>
		public static string GetString2360()
		{
			return LazyStringTable.StringCache[2360] ?? LazyStringTable.LoadString(2360, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2361, preset to "2361".
		/// </summary>
		public static string GetString2361()
		{
			return LazyStringTable.StringCache[2361] ?? LazyStringTable.LoadString(2361, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2362, preset to "2362".
		/// </summary>
		public static string GetString2362()
		{
			return LazyStringTable.StringCache[2362] ?? LazyStringTable.LoadString(2362, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2363, preset to "2363".
		/// </summary>
		public static string GetString2363()
		{
			return LazyStringTable.StringCache[2363] ?? LazyStringTable.LoadString(2363, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2364, preset to "2364".
		/// </summary>
		public static string GetString2364()
		{
			return LazyStringTable.StringCache[2364] ?? LazyStringTable.LoadString(2364, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2365, preset to "2365".
		/// </summary>
		public static string GetString2365()
		{
			return LazyStringTable.StringCache[2365] ?? LazyStringTable.LoadString(2365, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2366, preset to "2366".
		/// </summary>
		public static string GetString2366()
		{
			return LazyStringTable.StringCache[2366] ?? LazyStringTable.LoadString(2366, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2367, preset to "2367".
		/// </summary>
		public static string GetString2367()
		{
			return LazyStringTable.StringCache[2367] ?? LazyStringTable.LoadString(2367, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2368, preset to "2368".
		/// </summary>
		public static string GetString2368()
		{
			return LazyStringTable.StringCache[2368] ?? LazyStringTable.LoadString(2368, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2369, preset to "2369".
		/// </summary>
		public static string GetString2369()
		{
			return LazyStringTable.StringCache[2369] ?? LazyStringTable.LoadString(2369, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2370, preset to "2370".
		/// </summary>
		public static string GetString2370()
		{
			return LazyStringTable.StringCache[2370] ?? LazyStringTable.LoadString(2370, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2371, preset to "2371".
		/// </summary>
		public static string GetString2371()
		{
			return LazyStringTable.StringCache[2371] ?? LazyStringTable.LoadString(2371, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2372, preset to "2372".
		/// </summary>
		public static string GetString2372()
		{
			return LazyStringTable.StringCache[2372] ?? LazyStringTable.LoadString(2372, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2373, preset to "2373".
		/// </summary>
		public static string GetString2373()
		{
			return LazyStringTable.StringCache[2373] ?? LazyStringTable.LoadString(2373, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2374, preset to "2374".
		/// </summary>
		public static string GetString2374()
		{
			return LazyStringTable.StringCache[2374] ?? LazyStringTable.LoadString(2374, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2375, preset to "2375".
		/// </summary>
		public static string GetString2375()
		{
			return LazyStringTable.StringCache[2375] ?? LazyStringTable.LoadString(2375, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2376, preset to "2376".
		/// </summary>
		public static string GetString2376()
		{
			return LazyStringTable.StringCache[2376] ?? LazyStringTable.LoadString(2376, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2377, preset to "2377".
		/// </summary>
		public static string GetString2377()
		{
			return LazyStringTable.StringCache[2377] ?? LazyStringTable.LoadString(2377, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2378, preset to "2378".
		/// </summary>
		public static string GetString2378()
		{
			return LazyStringTable.StringCache[2378] ?? LazyStringTable.LoadString(2378, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2379, preset to "2379".
		/// </summary>
		public static string GetString2379()
		{
			return LazyStringTable.StringCache[2379] ?? LazyStringTable.LoadString(2379, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2380, preset to "2380".
		/// </summary>
		public static string GetString2380()
		{
			return LazyStringTable.StringCache[2380] ?? LazyStringTable.LoadString(2380, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2381, preset to "2381".
		/// </summary>
		public static string GetString2381()
		{
			return LazyStringTable.StringCache[2381] ?? LazyStringTable.LoadString(2381, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2394, preset to "2394".
		/// </summary>
		public static string GetString2394()
		{
			return LazyStringTable.StringCache[2394] ?? LazyStringTable.LoadString(2394, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2395, preset to "2395".
		/// </summary>
		public static string GetString2395()
		{
			return LazyStringTable.StringCache[2395] ?? LazyStringTable.LoadString(2395, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2396, preset to "2396".
		/// </summary>
		public static string GetString2396()
		{
			return LazyStringTable.StringCache[2396] ?? LazyStringTable.LoadString(2396, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2397, preset to "2397".
		/// </summary>
		public static string GetString2397()
		{
			return LazyStringTable.StringCache[2397] ?? LazyStringTable.LoadString(2397, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2398, preset to "2398".
		/// </summary>
		public static string GetString2398()
		{
			return LazyStringTable.StringCache[2398] ?? LazyStringTable.LoadString(2398, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2399, preset to "2399".
		/// </summary>
		public static string GetString2399()
		{
			return LazyStringTable.StringCache[2399] ?? LazyStringTable.LoadString(2399, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2400, preset to "2400".
		/// </summary>
		public static string GetString2400()
		{
			return LazyStringTable.StringCache[2400] ?? LazyStringTable.LoadString(2400, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2407, preset to "2407".
		/// </summary>
		public static string GetString2407()
		{
			return LazyStringTable.StringCache[2407] ?? LazyStringTable.LoadString(2407, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2408, preset to "2408".
		/// </summary>
		public static string GetString2408()
		{
			return LazyStringTable.StringCache[2408] ?? LazyStringTable.LoadString(2408, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2415, preset to "2415".
		/// </summary>
		public static string GetString2415()
		{
			return LazyStringTable.StringCache[2415] ?? LazyStringTable.LoadString(2415, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2416, preset to "2416".
		/// </summary>
		public static string GetString2416()
		{
			return LazyStringTable.StringCache[2416] ?? LazyStringTable.LoadString(2416, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2429, preset to "2429".
		/// </summary>
		public static string GetString2429()
		{
			return LazyStringTable.StringCache[2429] ?? LazyStringTable.LoadString(2429, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2430, preset to "2430".
		/// </summary>
		public static string GetString2430()
		{
			return LazyStringTable.StringCache[2430] ?? LazyStringTable.LoadString(2430, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2431, preset to "2431".
		/// </summary>
		public static string GetString2431()
		{
			return LazyStringTable.StringCache[2431] ?? LazyStringTable.LoadString(2431, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2432, preset to "2432".
		/// </summary>
		public static string GetString2432()
		{
			return LazyStringTable.StringCache[2432] ?? LazyStringTable.LoadString(2432, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2433, preset to "2433".
		/// </summary>
		public static string GetString2433()
		{
			return LazyStringTable.StringCache[2433] ?? LazyStringTable.LoadString(2433, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2434, preset to "2434".
		/// </summary>
		public static string GetString2434()
		{
			return LazyStringTable.StringCache[2434] ?? LazyStringTable.LoadString(2434, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2435, preset to "2435".
		/// </summary>
		public static string GetString2435()
		{
			return LazyStringTable.StringCache[2435] ?? LazyStringTable.LoadString(2435, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2436, preset to "2436".
		/// </summary>
		public static string GetString2436()
		{
			return LazyStringTable.StringCache[2436] ?? LazyStringTable.LoadString(2436, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2437, preset to "2437".
		/// </summary>
		public static string GetString2437()
		{
			return LazyStringTable.StringCache[2437] ?? LazyStringTable.LoadString(2437, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2438, preset to "2438".
		/// </summary>
		public static string GetString2438()
		{
			return LazyStringTable.StringCache[2438] ?? LazyStringTable.LoadString(2438, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2439, preset to "2439".
		/// </summary>
		public static string GetString2439()
		{
			return LazyStringTable.StringCache[2439] ?? LazyStringTable.LoadString(2439, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2440, preset to "2440".
		/// </summary>
		public static string GetString2440()
		{
			return LazyStringTable.StringCache[2440] ?? LazyStringTable.LoadString(2440, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2478, preset to "2478".
		/// </summary>
		public static string GetString2478()
		{
			return LazyStringTable.StringCache[2478] ?? LazyStringTable.LoadString(2478, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2479, preset to "2479".
		/// </summary>
		public static string GetString2479()
		{
			return LazyStringTable.StringCache[2479] ?? LazyStringTable.LoadString(2479, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2480, preset to "2480".
		/// </summary>
		public static string GetString2480()
		{
			return LazyStringTable.StringCache[2480] ?? LazyStringTable.LoadString(2480, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2481, preset to "2481".
		/// </summary>
		public static string GetString2481()
		{
			return LazyStringTable.StringCache[2481] ?? LazyStringTable.LoadString(2481, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2482, preset to "2482".
		/// </summary>
		public static string GetString2482()
		{
			return LazyStringTable.StringCache[2482] ?? LazyStringTable.LoadString(2482, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2483, preset to "2483".
		/// </summary>
		public static string GetString2483()
		{
			return LazyStringTable.StringCache[2483] ?? LazyStringTable.LoadString(2483, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2484, preset to "2484".
		/// </summary>
		public static string GetString2484()
		{
			return LazyStringTable.StringCache[2484] ?? LazyStringTable.LoadString(2484, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2485, preset to "2485".
		/// </summary>
		public static string GetString2485()
		{
			return LazyStringTable.StringCache[2485] ?? LazyStringTable.LoadString(2485, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2486, preset to "2486".
		/// </summary>
		public static string GetString2486()
		{
			return LazyStringTable.StringCache[2486] ?? LazyStringTable.LoadString(2486, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2487, preset to "2487".
		/// </summary>
		public static string GetString2487()
		{
			return LazyStringTable.StringCache[2487] ?? LazyStringTable.LoadString(2487, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2488, preset to "2488".
		/// </summary>
		public static string GetString2488()
		{
			return LazyStringTable.StringCache[2488] ?? LazyStringTable.LoadString(2488, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2489, preset to "2489".
		/// </summary>
		public static string GetString2489()
		{
			return LazyStringTable.StringCache[2489] ?? LazyStringTable.LoadString(2489, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2490, preset to "2490".
		/// </summary>
		public static string GetString2490()
		{
			return LazyStringTable.StringCache[2490] ?? LazyStringTable.LoadString(2490, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2491, preset to "2491".
		/// </summary>
		public static string GetString2491()
		{
			return LazyStringTable.StringCache[2491] ?? LazyStringTable.LoadString(2491, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2492, preset to "2492".
		/// </summary>
		public static string GetString2492()
		{
			return LazyStringTable.StringCache[2492] ?? LazyStringTable.LoadString(2492, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2493, preset to "2493".
		/// </summary>
		public static string GetString2493()
		{
			return LazyStringTable.StringCache[2493] ?? LazyStringTable.LoadString(2493, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2494, preset to "2494".
		/// </summary>
		public static string GetString2494()
		{
			return LazyStringTable.StringCache[2494] ?? LazyStringTable.LoadString(2494, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2495, preset to "2495".
		/// </summary>
		public static string GetString2495()
		{
			return LazyStringTable.StringCache[2495] ?? LazyStringTable.LoadString(2495, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2496, preset to "2496".
		/// </summary>
		public static string GetString2496()
		{
			return LazyStringTable.StringCache[2496] ?? LazyStringTable.LoadString(2496, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2497, preset to "2497".
		/// </summary>
		public static string GetString2497()
		{
			return LazyStringTable.StringCache[2497] ?? LazyStringTable.LoadString(2497, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2498, preset to "2498".
		/// </summary>
		public static string GetString2498()
		{
			return LazyStringTable.StringCache[2498] ?? LazyStringTable.LoadString(2498, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2499, preset to "2499".
		/// </summary>
		public static string GetString2499()
		{
			return LazyStringTable.StringCache[2499] ?? LazyStringTable.LoadString(2499, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2500, preset to "2500".
		/// </summary>
		public static string GetString2500()
		{
			return LazyStringTable.StringCache[2500] ?? LazyStringTable.LoadString(2500, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2501, preset to "2501".
		/// </summary>
		public static string GetString2501()
		{
			return LazyStringTable.StringCache[2501] ?? LazyStringTable.LoadString(2501, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2502, preset to "2502".
		/// </summary>
		public static string GetString2502()
		{
			return LazyStringTable.StringCache[2502] ?? LazyStringTable.LoadString(2502, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2503, preset to "2503".
		/// </summary>
		public static string GetString2503()
		{
			return LazyStringTable.StringCache[2503] ?? LazyStringTable.LoadString(2503, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2504, preset to "2504".
		/// </summary>
		public static string GetString2504()
		{
			return LazyStringTable.StringCache[2504] ?? LazyStringTable.LoadString(2504, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2505, preset to "2505".
		/// </summary>
		public static string GetString2505()
		{
			return LazyStringTable.StringCache[2505] ?? LazyStringTable.LoadString(2505, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2506, preset to "2506".
		/// </summary>
		public static string GetString2506()
		{
			return LazyStringTable.StringCache[2506] ?? LazyStringTable.LoadString(2506, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2507, preset to "2507".
		/// </summary>
		public static string GetString2507()
		{
			return LazyStringTable.StringCache[2507] ?? LazyStringTable.LoadString(2507, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2508, preset to "2508".
		/// </summary>
		public static string GetString2508()
		{
			return LazyStringTable.StringCache[2508] ?? LazyStringTable.LoadString(2508, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2509, preset to "2509".
		/// </summary>
		public static string GetString2509()
		{
			return LazyStringTable.StringCache[2509] ?? LazyStringTable.LoadString(2509, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2510, preset to "2510".
		/// </summary>
		public static string GetString2510()
		{
			return LazyStringTable.StringCache[2510] ?? LazyStringTable.LoadString(2510, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2511, preset to "2511".
		/// </summary>
		public static string GetString2511()
		{
			return LazyStringTable.StringCache[2511] ?? LazyStringTable.LoadString(2511, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2512, preset to "2512".
		/// </summary>
		public static string GetString2512()
		{
			return LazyStringTable.StringCache[2512] ?? LazyStringTable.LoadString(2512, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2513, preset to "2513".
		/// </summary>
		public static string GetString2513()
		{
			return LazyStringTable.StringCache[2513] ?? LazyStringTable.LoadString(2513, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2514, preset to "2514".
		/// </summary>
		public static string GetString2514()
		{
			return LazyStringTable.StringCache[2514] ?? LazyStringTable.LoadString(2514, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2515, preset to "2515".
		/// </summary>
		public static string GetString2515()
		{
			return LazyStringTable.StringCache[2515] ?? LazyStringTable.LoadString(2515, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2516, preset to "2516".
		/// </summary>
		public static string GetString2516()
		{
			return LazyStringTable.StringCache[2516] ?? LazyStringTable.LoadString(2516, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2517, preset to "2517".
		/// </summary>
		public static string GetString2517()
		{
			return LazyStringTable.StringCache[2517] ?? LazyStringTable.LoadString(2517, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2518, preset to "2518".
		/// </summary>
		public static string CaptureErrorText()
		{
			// From here on the getters carry names instead of numbers, but each still reads one
			// slot, one higher than the getter above, up to 2945. The name says nothing about the
			// text: this one gives "2518", the same kind of value as the numbered getters.
			return LazyStringTable.StringCache[2518] ?? LazyStringTable.LoadString(2518, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2519, preset to "2519".
		/// </summary>
		public static string DrawErrorText()
		{
			return LazyStringTable.StringCache[2519] ?? LazyStringTable.LoadString(2519, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2520, preset to "2520".
		/// </summary>
		public static string ER()
		{
			return LazyStringTable.StringCache[2520] ?? LazyStringTable.LoadString(2520, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2521, preset to "2521".
		/// </summary>
		public static string Ee()
		{
			return LazyStringTable.StringCache[2521] ?? LazyStringTable.LoadString(2521, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2522, preset to "2522".
		/// </summary>
		public static string Ef()
		{
			return LazyStringTable.StringCache[2522] ?? LazyStringTable.LoadString(2522, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2523, preset to "2523".
		/// </summary>
		public static string Ep()
		{
			return LazyStringTable.StringCache[2523] ?? LazyStringTable.LoadString(2523, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2524, preset to "2524".
		/// </summary>
		public static string Eq()
		{
			return LazyStringTable.StringCache[2524] ?? LazyStringTable.LoadString(2524, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2525, preset to "2525".
		/// </summary>
		public static string Ev()
		{
			return LazyStringTable.StringCache[2525] ?? LazyStringTable.LoadString(2525, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2526, preset to "2526".
		/// </summary>
		public static string FA()
		{
			return LazyStringTable.StringCache[2526] ?? LazyStringTable.LoadString(2526, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2527, preset to "2527".
		/// </summary>
		public static string FB()
		{
			return LazyStringTable.StringCache[2527] ?? LazyStringTable.LoadString(2527, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2528, preset to "2528".
		/// </summary>
		public static string FC()
		{
			return LazyStringTable.StringCache[2528] ?? LazyStringTable.LoadString(2528, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2529, preset to "2529".
		/// </summary>
		public static string FD()
		{
			return LazyStringTable.StringCache[2529] ?? LazyStringTable.LoadString(2529, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2530, preset to "2530".
		/// </summary>
		public static string FE()
		{
			return LazyStringTable.StringCache[2530] ?? LazyStringTable.LoadString(2530, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2531, preset to "2531".
		/// </summary>
		public static string FF()
		{
			return LazyStringTable.StringCache[2531] ?? LazyStringTable.LoadString(2531, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2532, preset to "2532".
		/// </summary>
		public static string FG()
		{
			return LazyStringTable.StringCache[2532] ?? LazyStringTable.LoadString(2532, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2533, preset to "2533".
		/// </summary>
		public static string FH()
		{
			return LazyStringTable.StringCache[2533] ?? LazyStringTable.LoadString(2533, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2534, preset to "2534".
		/// </summary>
		public static string FI()
		{
			return LazyStringTable.StringCache[2534] ?? LazyStringTable.LoadString(2534, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2535, preset to "2535".
		/// </summary>
		public static string FJ()
		{
			return LazyStringTable.StringCache[2535] ?? LazyStringTable.LoadString(2535, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2536, preset to "2536".
		/// </summary>
		public static string FK()
		{
			return LazyStringTable.StringCache[2536] ?? LazyStringTable.LoadString(2536, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2537, preset to "2537".
		/// </summary>
		public static string FL()
		{
			return LazyStringTable.StringCache[2537] ?? LazyStringTable.LoadString(2537, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2538, preset to "2538".
		/// </summary>
		public static string FM()
		{
			return LazyStringTable.StringCache[2538] ?? LazyStringTable.LoadString(2538, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2539, preset to "2539".
		/// </summary>
		public static string FN()
		{
			return LazyStringTable.StringCache[2539] ?? LazyStringTable.LoadString(2539, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2540, preset to "2540".
		/// </summary>
		public static string FO()
		{
			return LazyStringTable.StringCache[2540] ?? LazyStringTable.LoadString(2540, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2541, preset to "2541".
		/// </summary>
		public static string FP()
		{
			return LazyStringTable.StringCache[2541] ?? LazyStringTable.LoadString(2541, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2542, preset to "2542".
		/// </summary>
		public static string FQ()
		{
			return LazyStringTable.StringCache[2542] ?? LazyStringTable.LoadString(2542, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2543, preset to "2543".
		/// </summary>
		public static string FR()
		{
			return LazyStringTable.StringCache[2543] ?? LazyStringTable.LoadString(2543, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2544, preset to "2544".
		/// </summary>
		public static string FS()
		{
			return LazyStringTable.StringCache[2544] ?? LazyStringTable.LoadString(2544, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2545, preset to "2545".
		/// </summary>
		public static string FT()
		{
			return LazyStringTable.StringCache[2545] ?? LazyStringTable.LoadString(2545, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2546, preset to "2546".
		/// </summary>
		public static string FU()
		{
			return LazyStringTable.StringCache[2546] ?? LazyStringTable.LoadString(2546, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2547, preset to "2547".
		/// </summary>
		public static string FV()
		{
			return LazyStringTable.StringCache[2547] ?? LazyStringTable.LoadString(2547, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2548, preset to "2548".
		/// </summary>
		public static string FW()
		{
			return LazyStringTable.StringCache[2548] ?? LazyStringTable.LoadString(2548, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2549, preset to "2549".
		/// </summary>
		public static string FX()
		{
			return LazyStringTable.StringCache[2549] ?? LazyStringTable.LoadString(2549, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2550, preset to "2550".
		/// </summary>
		public static string FY()
		{
			return LazyStringTable.StringCache[2550] ?? LazyStringTable.LoadString(2550, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2551, preset to "2551".
		/// </summary>
		public static string FZ()
		{
			return LazyStringTable.StringCache[2551] ?? LazyStringTable.LoadString(2551, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2552, preset to "2552".
		/// </summary>
		public static string Fa()
		{
			return LazyStringTable.StringCache[2552] ?? LazyStringTable.LoadString(2552, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2553, preset to "2553".
		/// </summary>
		public static string Fb()
		{
			return LazyStringTable.StringCache[2553] ?? LazyStringTable.LoadString(2553, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2554, preset to "2554".
		/// </summary>
		public static string Fc()
		{
			return LazyStringTable.StringCache[2554] ?? LazyStringTable.LoadString(2554, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2555, preset to "2555".
		/// </summary>
		public static string Fd()
		{
			return LazyStringTable.StringCache[2555] ?? LazyStringTable.LoadString(2555, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2556, preset to "2556".
		/// </summary>
		public static string Fe()
		{
			return LazyStringTable.StringCache[2556] ?? LazyStringTable.LoadString(2556, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2557, preset to "2557".
		/// </summary>
		public static string Ff()
		{
			return LazyStringTable.StringCache[2557] ?? LazyStringTable.LoadString(2557, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2558, preset to "2558".
		/// </summary>
		public static string Fg()
		{
			return LazyStringTable.StringCache[2558] ?? LazyStringTable.LoadString(2558, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2559, preset to "2559".
		/// </summary>
		public static string Fh()
		{
			return LazyStringTable.StringCache[2559] ?? LazyStringTable.LoadString(2559, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2560, preset to "2560".
		/// </summary>
		public static string Fi()
		{
			return LazyStringTable.StringCache[2560] ?? LazyStringTable.LoadString(2560, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2561, preset to "2561".
		/// </summary>
		public static string Fj()
		{
			return LazyStringTable.StringCache[2561] ?? LazyStringTable.LoadString(2561, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2562, preset to "2562".
		/// </summary>
		public static string Fk()
		{
			return LazyStringTable.StringCache[2562] ?? LazyStringTable.LoadString(2562, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2563, preset to "2563".
		/// </summary>
		public static string Fl()
		{
			return LazyStringTable.StringCache[2563] ?? LazyStringTable.LoadString(2563, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2564, preset to "2564".
		/// </summary>
		public static string Fm()
		{
			return LazyStringTable.StringCache[2564] ?? LazyStringTable.LoadString(2564, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2565, preset to "2565".
		/// </summary>
		public static string Fn()
		{
			return LazyStringTable.StringCache[2565] ?? LazyStringTable.LoadString(2565, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2566, preset to "2566".
		/// </summary>
		public static string Fo()
		{
			return LazyStringTable.StringCache[2566] ?? LazyStringTable.LoadString(2566, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2567, preset to "2567".
		/// </summary>
		public static string Fp()
		{
			return LazyStringTable.StringCache[2567] ?? LazyStringTable.LoadString(2567, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2568, preset to "2568".
		/// </summary>
		public static string Fq()
		{
			return LazyStringTable.StringCache[2568] ?? LazyStringTable.LoadString(2568, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2569, preset to "2569".
		/// </summary>
		public static string Fr()
		{
			return LazyStringTable.StringCache[2569] ?? LazyStringTable.LoadString(2569, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2570, preset to "2570".
		/// </summary>
		public static string Fs()
		{
			return LazyStringTable.StringCache[2570] ?? LazyStringTable.LoadString(2570, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2571, preset to "2571".
		/// </summary>
		public static string Ft()
		{
			return LazyStringTable.StringCache[2571] ?? LazyStringTable.LoadString(2571, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2572, preset to "2572".
		/// </summary>
		public static string Fu()
		{
			return LazyStringTable.StringCache[2572] ?? LazyStringTable.LoadString(2572, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2573, preset to "2573".
		/// </summary>
		public static string Fv()
		{
			return LazyStringTable.StringCache[2573] ?? LazyStringTable.LoadString(2573, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2574, preset to "2574".
		/// </summary>
		public static string Fw()
		{
			return LazyStringTable.StringCache[2574] ?? LazyStringTable.LoadString(2574, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2575, preset to "2575".
		/// </summary>
		public static string Fx()
		{
			return LazyStringTable.StringCache[2575] ?? LazyStringTable.LoadString(2575, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2576, preset to "2576".
		/// </summary>
		public static string Fy()
		{
			return LazyStringTable.StringCache[2576] ?? LazyStringTable.LoadString(2576, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2577, preset to "2577".
		/// </summary>
		public static string Fz()
		{
			return LazyStringTable.StringCache[2577] ?? LazyStringTable.LoadString(2577, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2578, preset to "2578".
		/// </summary>
		public static string GA()
		{
			return LazyStringTable.StringCache[2578] ?? LazyStringTable.LoadString(2578, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2579, preset to "2579".
		/// </summary>
		public static string GetClickSoundName()
		{
			return LazyStringTable.StringCache[2579] ?? LazyStringTable.LoadString(2579, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2580, preset to "2580".
		/// </summary>
		public static string GetDataChunkId()
		{
			return LazyStringTable.StringCache[2580] ?? LazyStringTable.LoadString(2580, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2581, preset to "2581".
		/// </summary>
		public static string GetFormatChunkId()
		{
			return LazyStringTable.StringCache[2581] ?? LazyStringTable.LoadString(2581, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2582, preset to "2582".
		/// </summary>
		public static string GetKeySeparator()
		{
			return LazyStringTable.StringCache[2582] ?? LazyStringTable.LoadString(2582, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2583, preset to "2583".
		/// </summary>
		public static string GetLoopSoundName()
		{
			return LazyStringTable.StringCache[2583] ?? LazyStringTable.LoadString(2583, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2584, preset to "2584".
		/// </summary>
		public static string GetScaleErrorPrefix()
		{
			return LazyStringTable.StringCache[2584] ?? LazyStringTable.LoadString(2584, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2585, preset to "2585".
		/// </summary>
		public static string GetStatusMessage()
		{
			return LazyStringTable.StringCache[2585] ?? LazyStringTable.LoadString(2585, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2586, preset to "2586".
		/// </summary>
		public static string Iz()
		{
			return LazyStringTable.StringCache[2586] ?? LazyStringTable.LoadString(2586, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2587, preset to "2587".
		/// </summary>
		public static string JN()
		{
			return LazyStringTable.StringCache[2587] ?? LazyStringTable.LoadString(2587, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2588, preset to "2588".
		/// </summary>
		public static string Jp()
		{
			return LazyStringTable.StringCache[2588] ?? LazyStringTable.LoadString(2588, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2589, preset to "2589".
		/// </summary>
		public static string KeySeparator()
		{
			// This reads slot 2589, a different slot from the one GetKeySeparator reads (2582), so
			// the two calls are separate entries and give different texts: "2589" here and "2582"
			// there.
			return LazyStringTable.StringCache[2589] ?? LazyStringTable.LoadString(2589, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2590, preset to "2590".
		/// </summary>
		public static string Kw()
		{
			return LazyStringTable.StringCache[2590] ?? LazyStringTable.LoadString(2590, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2591, preset to "2591".
		/// </summary>
		public static string MB()
		{
			return LazyStringTable.StringCache[2591] ?? LazyStringTable.LoadString(2591, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2592, preset to "2592".
		/// </summary>
		public static string MO()
		{
			return LazyStringTable.StringCache[2592] ?? LazyStringTable.LoadString(2592, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2593, preset to "2593".
		/// </summary>
		public static string OC()
		{
			return LazyStringTable.StringCache[2593] ?? LazyStringTable.LoadString(2593, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2594, preset to "2594".
		/// </summary>
		public static string OS()
		{
			return LazyStringTable.StringCache[2594] ?? LazyStringTable.LoadString(2594, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2595, preset to "2595".
		/// </summary>
		public static string OT()
		{
			return LazyStringTable.StringCache[2595] ?? LazyStringTable.LoadString(2595, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2596, preset to "2596".
		/// </summary>
		public static string OU()
		{
			return LazyStringTable.StringCache[2596] ?? LazyStringTable.LoadString(2596, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2597, preset to "2597".
		/// </summary>
		public static string OW()
		{
			return LazyStringTable.StringCache[2597] ?? LazyStringTable.LoadString(2597, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2598, preset to "2598".
		/// </summary>
		public static string OX()
		{
			return LazyStringTable.StringCache[2598] ?? LazyStringTable.LoadString(2598, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2599, preset to "2599".
		/// </summary>
		public static string Of()
		{
			return LazyStringTable.StringCache[2599] ?? LazyStringTable.LoadString(2599, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2600, preset to "2600".
		/// </summary>
		public static string Oo()
		{
			return LazyStringTable.StringCache[2600] ?? LazyStringTable.LoadString(2600, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2601, preset to "2601".
		/// </summary>
		public static string Ot()
		{
			return LazyStringTable.StringCache[2601] ?? LazyStringTable.LoadString(2601, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2602, preset to "2602".
		/// </summary>
		public static string Ov()
		{
			return LazyStringTable.StringCache[2602] ?? LazyStringTable.LoadString(2602, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2603, preset to "2603".
		/// </summary>
		public static string Ow()
		{
			return LazyStringTable.StringCache[2603] ?? LazyStringTable.LoadString(2603, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2604, preset to "2604".
		/// </summary>
		public static string PH()
		{
			return LazyStringTable.StringCache[2604] ?? LazyStringTable.LoadString(2604, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2605, preset to "2605".
		/// </summary>
		public static string PI()
		{
			return LazyStringTable.StringCache[2605] ?? LazyStringTable.LoadString(2605, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2606, preset to "2606".
		/// </summary>
		public static string PJ()
		{
			return LazyStringTable.StringCache[2606] ?? LazyStringTable.LoadString(2606, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2607, preset to "2607".
		/// </summary>
		public static string PK()
		{
			return LazyStringTable.StringCache[2607] ?? LazyStringTable.LoadString(2607, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2608, preset to "2608".
		/// </summary>
		public static string PL()
		{
			return LazyStringTable.StringCache[2608] ?? LazyStringTable.LoadString(2608, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2609, preset to "2609".
		/// </summary>
		public static string PM()
		{
			return LazyStringTable.StringCache[2609] ?? LazyStringTable.LoadString(2609, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2610, preset to "2610".
		/// </summary>
		public static string PN()
		{
			return LazyStringTable.StringCache[2610] ?? LazyStringTable.LoadString(2610, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2611, preset to "2611".
		/// </summary>
		public static string PO()
		{
			return LazyStringTable.StringCache[2611] ?? LazyStringTable.LoadString(2611, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2612, preset to "2612".
		/// </summary>
		public static string PP()
		{
			return LazyStringTable.StringCache[2612] ?? LazyStringTable.LoadString(2612, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2613, preset to "2613".
		/// </summary>
		public static string PQ()
		{
			return LazyStringTable.StringCache[2613] ?? LazyStringTable.LoadString(2613, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2614, preset to "2614".
		/// </summary>
		public static string PR()
		{
			return LazyStringTable.StringCache[2614] ?? LazyStringTable.LoadString(2614, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2615, preset to "2615".
		/// </summary>
		public static string PS()
		{
			return LazyStringTable.StringCache[2615] ?? LazyStringTable.LoadString(2615, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2616, preset to "2616".
		/// </summary>
		public static string PT()
		{
			return LazyStringTable.StringCache[2616] ?? LazyStringTable.LoadString(2616, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2617, preset to "2617".
		/// </summary>
		public static string PU()
		{
			return LazyStringTable.StringCache[2617] ?? LazyStringTable.LoadString(2617, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2618, preset to "2618".
		/// </summary>
		public static string PV()
		{
			return LazyStringTable.StringCache[2618] ?? LazyStringTable.LoadString(2618, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2619, preset to "2619".
		/// </summary>
		public static string PW()
		{
			return LazyStringTable.StringCache[2619] ?? LazyStringTable.LoadString(2619, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2620, preset to "2620".
		/// </summary>
		public static string PX()
		{
			return LazyStringTable.StringCache[2620] ?? LazyStringTable.LoadString(2620, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2621, preset to "2621".
		/// </summary>
		public static string PY()
		{
			return LazyStringTable.StringCache[2621] ?? LazyStringTable.LoadString(2621, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2622, preset to "2622".
		/// </summary>
		public static string PZ()
		{
			return LazyStringTable.StringCache[2622] ?? LazyStringTable.LoadString(2622, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2623, preset to "2623".
		/// </summary>
		public static string Pg()
		{
			return LazyStringTable.StringCache[2623] ?? LazyStringTable.LoadString(2623, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2624, preset to "2624".
		/// </summary>
		public static string Ph()
		{
			return LazyStringTable.StringCache[2624] ?? LazyStringTable.LoadString(2624, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2625, preset to "2625".
		/// </summary>
		public static string Pi()
		{
			return LazyStringTable.StringCache[2625] ?? LazyStringTable.LoadString(2625, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2626, preset to "2626".
		/// </summary>
		public static string Pj()
		{
			return LazyStringTable.StringCache[2626] ?? LazyStringTable.LoadString(2626, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2627, preset to "2627".
		/// </summary>
		public static string Pk()
		{
			return LazyStringTable.StringCache[2627] ?? LazyStringTable.LoadString(2627, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2628, preset to "2628".
		/// </summary>
		public static string Pl()
		{
			return LazyStringTable.StringCache[2628] ?? LazyStringTable.LoadString(2628, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2629, preset to "2629".
		/// </summary>
		public static string Pm()
		{
			return LazyStringTable.StringCache[2629] ?? LazyStringTable.LoadString(2629, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2630, preset to "2630".
		/// </summary>
		public static string Pn()
		{
			return LazyStringTable.StringCache[2630] ?? LazyStringTable.LoadString(2630, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2631, preset to "2631".
		/// </summary>
		public static string Po()
		{
			return LazyStringTable.StringCache[2631] ?? LazyStringTable.LoadString(2631, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2632, preset to "2632".
		/// </summary>
		public static string Pp()
		{
			return LazyStringTable.StringCache[2632] ?? LazyStringTable.LoadString(2632, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2633, preset to "2633".
		/// </summary>
		public static string Pq()
		{
			return LazyStringTable.StringCache[2633] ?? LazyStringTable.LoadString(2633, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2634, preset to "2634".
		/// </summary>
		public static string Pr()
		{
			return LazyStringTable.StringCache[2634] ?? LazyStringTable.LoadString(2634, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2635, preset to "2635".
		/// </summary>
		public static string Ps()
		{
			return LazyStringTable.StringCache[2635] ?? LazyStringTable.LoadString(2635, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2636, preset to "2636".
		/// </summary>
		public static string Pt()
		{
			return LazyStringTable.StringCache[2636] ?? LazyStringTable.LoadString(2636, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2637, preset to "2637".
		/// </summary>
		public static string Pu()
		{
			return LazyStringTable.StringCache[2637] ?? LazyStringTable.LoadString(2637, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2638, preset to "2638".
		/// </summary>
		public static string Pv()
		{
			return LazyStringTable.StringCache[2638] ?? LazyStringTable.LoadString(2638, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2639, preset to "2639".
		/// </summary>
		public static string Pw()
		{
			return LazyStringTable.StringCache[2639] ?? LazyStringTable.LoadString(2639, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2640, preset to "2640".
		/// </summary>
		public static string Px()
		{
			return LazyStringTable.StringCache[2640] ?? LazyStringTable.LoadString(2640, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2641, preset to "2641".
		/// </summary>
		public static string Py()
		{
			return LazyStringTable.StringCache[2641] ?? LazyStringTable.LoadString(2641, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2642, preset to "2642".
		/// </summary>
		public static string Pz()
		{
			return LazyStringTable.StringCache[2642] ?? LazyStringTable.LoadString(2642, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2643, preset to "2643".
		/// </summary>
		public static string QE()
		{
			return LazyStringTable.StringCache[2643] ?? LazyStringTable.LoadString(2643, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2644, preset to "2644".
		/// </summary>
		public static string QF()
		{
			return LazyStringTable.StringCache[2644] ?? LazyStringTable.LoadString(2644, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2645, preset to "2645".
		/// </summary>
		public static string QG()
		{
			return LazyStringTable.StringCache[2645] ?? LazyStringTable.LoadString(2645, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2646, preset to "2646".
		/// </summary>
		public static string QH()
		{
			return LazyStringTable.StringCache[2646] ?? LazyStringTable.LoadString(2646, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2647, preset to "2647".
		/// </summary>
		public static string QI()
		{
			return LazyStringTable.StringCache[2647] ?? LazyStringTable.LoadString(2647, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2648, preset to "2648".
		/// </summary>
		public static string QJ()
		{
			return LazyStringTable.StringCache[2648] ?? LazyStringTable.LoadString(2648, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2649, preset to "2649".
		/// </summary>
		public static string QK()
		{
			return LazyStringTable.StringCache[2649] ?? LazyStringTable.LoadString(2649, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2650, preset to "2650".
		/// </summary>
		public static string QL()
		{
			return LazyStringTable.StringCache[2650] ?? LazyStringTable.LoadString(2650, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2651, preset to "2651".
		/// </summary>
		public static string QM()
		{
			return LazyStringTable.StringCache[2651] ?? LazyStringTable.LoadString(2651, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2652, preset to "2652".
		/// </summary>
		public static string QN()
		{
			return LazyStringTable.StringCache[2652] ?? LazyStringTable.LoadString(2652, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2653, preset to "2653".
		/// </summary>
		public static string QO()
		{
			return LazyStringTable.StringCache[2653] ?? LazyStringTable.LoadString(2653, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2654, preset to "2654".
		/// </summary>
		public static string QP()
		{
			return LazyStringTable.StringCache[2654] ?? LazyStringTable.LoadString(2654, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2655, preset to "2655".
		/// </summary>
		public static string QQ()
		{
			return LazyStringTable.StringCache[2655] ?? LazyStringTable.LoadString(2655, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2656, preset to "2656".
		/// </summary>
		public static string QR()
		{
			return LazyStringTable.StringCache[2656] ?? LazyStringTable.LoadString(2656, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2657, preset to "2657".
		/// </summary>
		public static string QS()
		{
			return LazyStringTable.StringCache[2657] ?? LazyStringTable.LoadString(2657, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2658, preset to "2658".
		/// </summary>
		public static string QT()
		{
			return LazyStringTable.StringCache[2658] ?? LazyStringTable.LoadString(2658, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2659, preset to "2659".
		/// </summary>
		public static string QU()
		{
			return LazyStringTable.StringCache[2659] ?? LazyStringTable.LoadString(2659, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2660, preset to "2660".
		/// </summary>
		public static string QV()
		{
			return LazyStringTable.StringCache[2660] ?? LazyStringTable.LoadString(2660, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2661, preset to "2661".
		/// </summary>
		public static string QW()
		{
			return LazyStringTable.StringCache[2661] ?? LazyStringTable.LoadString(2661, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2662, preset to "2662".
		/// </summary>
		public static string QX()
		{
			return LazyStringTable.StringCache[2662] ?? LazyStringTable.LoadString(2662, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2663, preset to "2663".
		/// </summary>
		public static string QY()
		{
			return LazyStringTable.StringCache[2663] ?? LazyStringTable.LoadString(2663, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2664, preset to "2664".
		/// </summary>
		public static string QZ()
		{
			return LazyStringTable.StringCache[2664] ?? LazyStringTable.LoadString(2664, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2665, preset to "2665".
		/// </summary>
		public static string Qe()
		{
			return LazyStringTable.StringCache[2665] ?? LazyStringTable.LoadString(2665, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2666, preset to "2666".
		/// </summary>
		public static string Qf()
		{
			return LazyStringTable.StringCache[2666] ?? LazyStringTable.LoadString(2666, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2667, preset to "2667".
		/// </summary>
		public static string Qg()
		{
			return LazyStringTable.StringCache[2667] ?? LazyStringTable.LoadString(2667, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2668, preset to "2668".
		/// </summary>
		public static string Qi()
		{
			return LazyStringTable.StringCache[2668] ?? LazyStringTable.LoadString(2668, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2669, preset to "2669".
		/// </summary>
		public static string Qj()
		{
			return LazyStringTable.StringCache[2669] ?? LazyStringTable.LoadString(2669, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2670, preset to "2670".
		/// </summary>
		public static string Qk()
		{
			return LazyStringTable.StringCache[2670] ?? LazyStringTable.LoadString(2670, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2671, preset to "2671".
		/// </summary>
		public static string Ql()
		{
			return LazyStringTable.StringCache[2671] ?? LazyStringTable.LoadString(2671, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2672, preset to "2672".
		/// </summary>
		public static string Qm()
		{
			return LazyStringTable.StringCache[2672] ?? LazyStringTable.LoadString(2672, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2673, preset to "2673".
		/// </summary>
		public static string Qn()
		{
			return LazyStringTable.StringCache[2673] ?? LazyStringTable.LoadString(2673, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2674, preset to "2674".
		/// </summary>
		public static string Qo()
		{
			return LazyStringTable.StringCache[2674] ?? LazyStringTable.LoadString(2674, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2675, preset to "2675".
		/// </summary>
		public static string Qp()
		{
			return LazyStringTable.StringCache[2675] ?? LazyStringTable.LoadString(2675, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2676, preset to "2676".
		/// </summary>
		public static string Qq()
		{
			return LazyStringTable.StringCache[2676] ?? LazyStringTable.LoadString(2676, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2677, preset to "2677".
		/// </summary>
		public static string Qr()
		{
			return LazyStringTable.StringCache[2677] ?? LazyStringTable.LoadString(2677, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2678, preset to "2678".
		/// </summary>
		public static string Qs()
		{
			return LazyStringTable.StringCache[2678] ?? LazyStringTable.LoadString(2678, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2679, preset to "2679".
		/// </summary>
		public static string Qt()
		{
			return LazyStringTable.StringCache[2679] ?? LazyStringTable.LoadString(2679, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2680, preset to "2680".
		/// </summary>
		public static string Qu()
		{
			return LazyStringTable.StringCache[2680] ?? LazyStringTable.LoadString(2680, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2681, preset to "2681".
		/// </summary>
		public static string Qv()
		{
			return LazyStringTable.StringCache[2681] ?? LazyStringTable.LoadString(2681, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2682, preset to "2682".
		/// </summary>
		public static string Qw()
		{
			return LazyStringTable.StringCache[2682] ?? LazyStringTable.LoadString(2682, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2683, preset to "2683".
		/// </summary>
		public static string Qx()
		{
			return LazyStringTable.StringCache[2683] ?? LazyStringTable.LoadString(2683, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2684, preset to "2684".
		/// </summary>
		public static string Qy()
		{
			return LazyStringTable.StringCache[2684] ?? LazyStringTable.LoadString(2684, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2685, preset to "2685".
		/// </summary>
		public static string Qz()
		{
			return LazyStringTable.StringCache[2685] ?? LazyStringTable.LoadString(2685, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2686, preset to "2686".
		/// </summary>
		public static string RB()
		{
			return LazyStringTable.StringCache[2686] ?? LazyStringTable.LoadString(2686, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2687, preset to "2687".
		/// </summary>
		public static string Ra()
		{
			return LazyStringTable.StringCache[2687] ?? LazyStringTable.LoadString(2687, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2688, preset to "2688".
		/// </summary>
		public static string Rb()
		{
			return LazyStringTable.StringCache[2688] ?? LazyStringTable.LoadString(2688, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2689, preset to "2689".
		/// </summary>
		public static string RenderErrorText()
		{
			return LazyStringTable.StringCache[2689] ?? LazyStringTable.LoadString(2689, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2690, preset to "2690".
		/// </summary>
		public static string RightToLeftPattern()
		{
			return LazyStringTable.StringCache[2690] ?? LazyStringTable.LoadString(2690, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2691, preset to "2691".
		/// </summary>
		public static string SO()
		{
			return LazyStringTable.StringCache[2691] ?? LazyStringTable.LoadString(2691, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2692, preset to "2692".
		/// </summary>
		public static string ShapeErrorSeparator()
		{
			return LazyStringTable.StringCache[2692] ?? LazyStringTable.LoadString(2692, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2693, preset to "2693".
		/// </summary>
		public static string ShapeErrorText()
		{
			return LazyStringTable.StringCache[2693] ?? LazyStringTable.LoadString(2693, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2694, preset to "2694".
		/// </summary>
		public static string SizeOfAllBitmapsMustMatch()
		{
			return LazyStringTable.StringCache[2694] ?? LazyStringTable.LoadString(2694, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2695, preset to "2695".
		/// </summary>
		public static string Sk()
		{
			return LazyStringTable.StringCache[2695] ?? LazyStringTable.LoadString(2695, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2696, preset to "2696".
		/// </summary>
		public static string TD()
		{
			return LazyStringTable.StringCache[2696] ?? LazyStringTable.LoadString(2696, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2697, preset to "2697".
		/// </summary>
		public static string TI()
		{
			return LazyStringTable.StringCache[2697] ?? LazyStringTable.LoadString(2697, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2698, preset to "2698".
		/// </summary>
		public static string TK()
		{
			return LazyStringTable.StringCache[2698] ?? LazyStringTable.LoadString(2698, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2699, preset to "2699".
		/// </summary>
		public static string TM()
		{
			return LazyStringTable.StringCache[2699] ?? LazyStringTable.LoadString(2699, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2700, preset to "2700".
		/// </summary>
		public static string TQ()
		{
			return LazyStringTable.StringCache[2700] ?? LazyStringTable.LoadString(2700, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2701, preset to "2701".
		/// </summary>
		public static string TS()
		{
			return LazyStringTable.StringCache[2701] ?? LazyStringTable.LoadString(2701, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2702, preset to "2702".
		/// </summary>
		public static string Tc()
		{
			return LazyStringTable.StringCache[2702] ?? LazyStringTable.LoadString(2702, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2703, preset to "2703".
		/// </summary>
		public static string Td()
		{
			return LazyStringTable.StringCache[2703] ?? LazyStringTable.LoadString(2703, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2704, preset to "2704".
		/// </summary>
		public static string Tf()
		{
			return LazyStringTable.StringCache[2704] ?? LazyStringTable.LoadString(2704, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2705, preset to "2705".
		/// </summary>
		public static string Th()
		{
			return LazyStringTable.StringCache[2705] ?? LazyStringTable.LoadString(2705, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2706, preset to "2706".
		/// </summary>
		public static string ToolEllipse()
		{
			return LazyStringTable.StringCache[2706] ?? LazyStringTable.LoadString(2706, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2707, preset to "2707".
		/// </summary>
		public static string ToolEraser()
		{
			return LazyStringTable.StringCache[2707] ?? LazyStringTable.LoadString(2707, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2708, preset to "2708".
		/// </summary>
		public static string ToolFreehand()
		{
			return LazyStringTable.StringCache[2708] ?? LazyStringTable.LoadString(2708, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2709, preset to "2709".
		/// </summary>
		public static string ToolHighlight()
		{
			return LazyStringTable.StringCache[2709] ?? LazyStringTable.LoadString(2709, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2710, preset to "2710".
		/// </summary>
		public static string ToolRectangle()
		{
			return LazyStringTable.StringCache[2710] ?? LazyStringTable.LoadString(2710, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2711, preset to "2711".
		/// </summary>
		public static string Tp()
		{
			return LazyStringTable.StringCache[2711] ?? LazyStringTable.LoadString(2711, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2712, preset to "2712".
		/// </summary>
		public static string UC()
		{
			return LazyStringTable.StringCache[2712] ?? LazyStringTable.LoadString(2712, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2713, preset to "2713".
		/// </summary>
		public static string UD()
		{
			return LazyStringTable.StringCache[2713] ?? LazyStringTable.LoadString(2713, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2714, preset to "2714".
		/// </summary>
		public static string UE()
		{
			return LazyStringTable.StringCache[2714] ?? LazyStringTable.LoadString(2714, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2715, preset to "2715".
		/// </summary>
		public static string UF()
		{
			return LazyStringTable.StringCache[2715] ?? LazyStringTable.LoadString(2715, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2716, preset to "2716".
		/// </summary>
		public static string UG()
		{
			return LazyStringTable.StringCache[2716] ?? LazyStringTable.LoadString(2716, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2717, preset to "2717".
		/// </summary>
		public static string UH()
		{
			return LazyStringTable.StringCache[2717] ?? LazyStringTable.LoadString(2717, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2718, preset to "2718".
		/// </summary>
		public static string UI()
		{
			return LazyStringTable.StringCache[2718] ?? LazyStringTable.LoadString(2718, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2719, preset to "2719".
		/// </summary>
		public static string UJ()
		{
			return LazyStringTable.StringCache[2719] ?? LazyStringTable.LoadString(2719, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2720, preset to "2720".
		/// </summary>
		public static string UK()
		{
			return LazyStringTable.StringCache[2720] ?? LazyStringTable.LoadString(2720, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2721, preset to "2721".
		/// </summary>
		public static string Ub()
		{
			return LazyStringTable.StringCache[2721] ?? LazyStringTable.LoadString(2721, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2722, preset to "2722".
		/// </summary>
		public static string Uc()
		{
			return LazyStringTable.StringCache[2722] ?? LazyStringTable.LoadString(2722, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2723, preset to "2723".
		/// </summary>
		public static string Ud()
		{
			return LazyStringTable.StringCache[2723] ?? LazyStringTable.LoadString(2723, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2724, preset to "2724".
		/// </summary>
		public static string Ue()
		{
			return LazyStringTable.StringCache[2724] ?? LazyStringTable.LoadString(2724, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2725, preset to "2725".
		/// </summary>
		public static string Uf()
		{
			return LazyStringTable.StringCache[2725] ?? LazyStringTable.LoadString(2725, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2726, preset to "2726".
		/// </summary>
		public static string Ug()
		{
			return LazyStringTable.StringCache[2726] ?? LazyStringTable.LoadString(2726, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2727, preset to "2727".
		/// </summary>
		public static string Uh()
		{
			return LazyStringTable.StringCache[2727] ?? LazyStringTable.LoadString(2727, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2728, preset to "2728".
		/// </summary>
		public static string Ui()
		{
			return LazyStringTable.StringCache[2728] ?? LazyStringTable.LoadString(2728, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2729, preset to "2729".
		/// </summary>
		public static string Uj()
		{
			return LazyStringTable.StringCache[2729] ?? LazyStringTable.LoadString(2729, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2730, preset to "2730".
		/// </summary>
		public static string Uk()
		{
			return LazyStringTable.StringCache[2730] ?? LazyStringTable.LoadString(2730, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2731, preset to "2731".
		/// </summary>
		public static string WO()
		{
			return LazyStringTable.StringCache[2731] ?? LazyStringTable.LoadString(2731, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2732, preset to "2732".
		/// </summary>
		public static string WU()
		{
			return LazyStringTable.StringCache[2732] ?? LazyStringTable.LoadString(2732, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2733, preset to "2733".
		/// </summary>
		public static string WV()
		{
			return LazyStringTable.StringCache[2733] ?? LazyStringTable.LoadString(2733, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2734, preset to "2734".
		/// </summary>
		public static string WW()
		{
			return LazyStringTable.StringCache[2734] ?? LazyStringTable.LoadString(2734, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2735, preset to "2735".
		/// </summary>
		public static string WX()
		{
			return LazyStringTable.StringCache[2735] ?? LazyStringTable.LoadString(2735, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2736, preset to "2736".
		/// </summary>
		public static string Wo()
		{
			return LazyStringTable.StringCache[2736] ?? LazyStringTable.LoadString(2736, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2737, preset to "2737".
		/// </summary>
		public static string Wu()
		{
			return LazyStringTable.StringCache[2737] ?? LazyStringTable.LoadString(2737, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2738, preset to "2738".
		/// </summary>
		public static string Wv()
		{
			return LazyStringTable.StringCache[2738] ?? LazyStringTable.LoadString(2738, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2739, preset to "2739".
		/// </summary>
		public static string Ww()
		{
			return LazyStringTable.StringCache[2739] ?? LazyStringTable.LoadString(2739, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2740, preset to "2740".
		/// </summary>
		public static string Wx()
		{
			return LazyStringTable.StringCache[2740] ?? LazyStringTable.LoadString(2740, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2741, preset to "2741".
		/// </summary>
		public static string XZ()
		{
			return LazyStringTable.StringCache[2741] ?? LazyStringTable.LoadString(2741, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2742, preset to "2742".
		/// </summary>
		public static string Xy()
		{
			return LazyStringTable.StringCache[2742] ?? LazyStringTable.LoadString(2742, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2743, preset to "2743".
		/// </summary>
		public static string Xz()
		{
			return LazyStringTable.StringCache[2743] ?? LazyStringTable.LoadString(2743, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2744, preset to "2744".
		/// </summary>
		public static string YO()
		{
			return LazyStringTable.StringCache[2744] ?? LazyStringTable.LoadString(2744, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2745, preset to "2745".
		/// </summary>
		public static string Yo()
		{
			return LazyStringTable.StringCache[2745] ?? LazyStringTable.LoadString(2745, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2746, preset to "2746".
		/// </summary>
		public static string aiP()
		{
			return LazyStringTable.StringCache[2746] ?? LazyStringTable.LoadString(2746, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2747, preset to "2747".
		/// </summary>
		public static string dV()
		{
			return LazyStringTable.StringCache[2747] ?? LazyStringTable.LoadString(2747, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2748, preset to "2748".
		/// </summary>
		public static string dX()
		{
			return LazyStringTable.StringCache[2748] ?? LazyStringTable.LoadString(2748, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2749, preset to "2749".
		/// </summary>
		public static string da()
		{
			return LazyStringTable.StringCache[2749] ?? LazyStringTable.LoadString(2749, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2750, preset to "2750".
		/// </summary>
		public static string dl()
		{
			return LazyStringTable.StringCache[2750] ?? LazyStringTable.LoadString(2750, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2751, preset to "2751".
		/// </summary>
		public static string du()
		{
			return LazyStringTable.StringCache[2751] ?? LazyStringTable.LoadString(2751, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2752, preset to "2752".
		/// </summary>
		public static string dw()
		{
			return LazyStringTable.StringCache[2752] ?? LazyStringTable.LoadString(2752, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2753, preset to "2753".
		/// </summary>
		public static string dx()
		{
			return LazyStringTable.StringCache[2753] ?? LazyStringTable.LoadString(2753, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2754, preset to "2754".
		/// </summary>
		public static string eJ()
		{
			return LazyStringTable.StringCache[2754] ?? LazyStringTable.LoadString(2754, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2755, preset to "2755".
		/// </summary>
		public static string eL()
		{
			return LazyStringTable.StringCache[2755] ?? LazyStringTable.LoadString(2755, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2756, preset to "2756".
		/// </summary>
		public static string eM()
		{
			return LazyStringTable.StringCache[2756] ?? LazyStringTable.LoadString(2756, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2757, preset to "2757".
		/// </summary>
		public static string eN()
		{
			return LazyStringTable.StringCache[2757] ?? LazyStringTable.LoadString(2757, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2758, preset to "2758".
		/// </summary>
		public static string eO()
		{
			return LazyStringTable.StringCache[2758] ?? LazyStringTable.LoadString(2758, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2759, preset to "2759".
		/// </summary>
		public static string eT()
		{
			return LazyStringTable.StringCache[2759] ?? LazyStringTable.LoadString(2759, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2760, preset to "2760".
		/// </summary>
		public static string eU()
		{
			return LazyStringTable.StringCache[2760] ?? LazyStringTable.LoadString(2760, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2761, preset to "2761".
		/// </summary>
		public static string eV()
		{
			return LazyStringTable.StringCache[2761] ?? LazyStringTable.LoadString(2761, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2762, preset to "2762".
		/// </summary>
		public static string eW()
		{
			return LazyStringTable.StringCache[2762] ?? LazyStringTable.LoadString(2762, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2763, preset to "2763".
		/// </summary>
		public static string eX()
		{
			return LazyStringTable.StringCache[2763] ?? LazyStringTable.LoadString(2763, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2764, preset to "2764".
		/// </summary>
		public static string eY()
		{
			return LazyStringTable.StringCache[2764] ?? LazyStringTable.LoadString(2764, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2765, preset to "2765".
		/// </summary>
		public static string eZ()
		{
			return LazyStringTable.StringCache[2765] ?? LazyStringTable.LoadString(2765, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2766, preset to "2766".
		/// </summary>
		public static string ei()
		{
			return LazyStringTable.StringCache[2766] ?? LazyStringTable.LoadString(2766, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2767, preset to "2767".
		/// </summary>
		public static string ek()
		{
			return LazyStringTable.StringCache[2767] ?? LazyStringTable.LoadString(2767, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2768, preset to "2768".
		/// </summary>
		public static string el()
		{
			return LazyStringTable.StringCache[2768] ?? LazyStringTable.LoadString(2768, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2769, preset to "2769".
		/// </summary>
		public static string em()
		{
			return LazyStringTable.StringCache[2769] ?? LazyStringTable.LoadString(2769, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2770, preset to "2770".
		/// </summary>
		public static string en()
		{
			return LazyStringTable.StringCache[2770] ?? LazyStringTable.LoadString(2770, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2771, preset to "2771".
		/// </summary>
		public static string eo()
		{
			return LazyStringTable.StringCache[2771] ?? LazyStringTable.LoadString(2771, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2772, preset to "2772".
		/// </summary>
		public static string et()
		{
			return LazyStringTable.StringCache[2772] ?? LazyStringTable.LoadString(2772, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2773, preset to "2773".
		/// </summary>
		public static string eu()
		{
			return LazyStringTable.StringCache[2773] ?? LazyStringTable.LoadString(2773, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2774, preset to "2774".
		/// </summary>
		public static string ev()
		{
			return LazyStringTable.StringCache[2774] ?? LazyStringTable.LoadString(2774, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2775, preset to "2775".
		/// </summary>
		public static string ew()
		{
			return LazyStringTable.StringCache[2775] ?? LazyStringTable.LoadString(2775, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2776, preset to "2776".
		/// </summary>
		public static string ex()
		{
			return LazyStringTable.StringCache[2776] ?? LazyStringTable.LoadString(2776, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2777, preset to "2777".
		/// </summary>
		public static string ey()
		{
			return LazyStringTable.StringCache[2777] ?? LazyStringTable.LoadString(2777, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2778, preset to "2778".
		/// </summary>
		public static string ez()
		{
			return LazyStringTable.StringCache[2778] ?? LazyStringTable.LoadString(2778, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2779, preset to "2779".
		/// </summary>
		public static string fA()
		{
			return LazyStringTable.StringCache[2779] ?? LazyStringTable.LoadString(2779, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2780, preset to "2780".
		/// </summary>
		public static string fB()
		{
			return LazyStringTable.StringCache[2780] ?? LazyStringTable.LoadString(2780, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2781, preset to "2781".
		/// </summary>
		public static string fC()
		{
			return LazyStringTable.StringCache[2781] ?? LazyStringTable.LoadString(2781, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2782, preset to "2782".
		/// </summary>
		public static string fD()
		{
			return LazyStringTable.StringCache[2782] ?? LazyStringTable.LoadString(2782, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2783, preset to "2783".
		/// </summary>
		public static string fE()
		{
			return LazyStringTable.StringCache[2783] ?? LazyStringTable.LoadString(2783, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2784, preset to "2784".
		/// </summary>
		public static string fF()
		{
			return LazyStringTable.StringCache[2784] ?? LazyStringTable.LoadString(2784, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2785, preset to "2785".
		/// </summary>
		public static string fG()
		{
			return LazyStringTable.StringCache[2785] ?? LazyStringTable.LoadString(2785, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2786, preset to "2786".
		/// </summary>
		public static string fU()
		{
			return LazyStringTable.StringCache[2786] ?? LazyStringTable.LoadString(2786, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2787, preset to "2787".
		/// </summary>
		public static string fV()
		{
			return LazyStringTable.StringCache[2787] ?? LazyStringTable.LoadString(2787, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2788, preset to "2788".
		/// </summary>
		public static string fW()
		{
			return LazyStringTable.StringCache[2788] ?? LazyStringTable.LoadString(2788, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2789, preset to "2789".
		/// </summary>
		public static string fX()
		{
			return LazyStringTable.StringCache[2789] ?? LazyStringTable.LoadString(2789, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2790, preset to "2790".
		/// </summary>
		public static string fY()
		{
			return LazyStringTable.StringCache[2790] ?? LazyStringTable.LoadString(2790, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2791, preset to "2791".
		/// </summary>
		public static string fZ()
		{
			return LazyStringTable.StringCache[2791] ?? LazyStringTable.LoadString(2791, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2792, preset to "2792".
		/// </summary>
		public static string fa()
		{
			return LazyStringTable.StringCache[2792] ?? LazyStringTable.LoadString(2792, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2793, preset to "2793".
		/// </summary>
		public static string fb()
		{
			return LazyStringTable.StringCache[2793] ?? LazyStringTable.LoadString(2793, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2794, preset to "2794".
		/// </summary>
		public static string fc()
		{
			return LazyStringTable.StringCache[2794] ?? LazyStringTable.LoadString(2794, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2795, preset to "2795".
		/// </summary>
		public static string fd()
		{
			return LazyStringTable.StringCache[2795] ?? LazyStringTable.LoadString(2795, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2796, preset to "2796".
		/// </summary>
		public static string fe()
		{
			return LazyStringTable.StringCache[2796] ?? LazyStringTable.LoadString(2796, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2797, preset to "2797".
		/// </summary>
		public static string ff()
		{
			return LazyStringTable.StringCache[2797] ?? LazyStringTable.LoadString(2797, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2798, preset to "2798".
		/// </summary>
		public static string fu()
		{
			return LazyStringTable.StringCache[2798] ?? LazyStringTable.LoadString(2798, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2799, preset to "2799".
		/// </summary>
		public static string fv()
		{
			return LazyStringTable.StringCache[2799] ?? LazyStringTable.LoadString(2799, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2800, preset to "2800".
		/// </summary>
		public static string fw()
		{
			return LazyStringTable.StringCache[2800] ?? LazyStringTable.LoadString(2800, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2801, preset to "2801".
		/// </summary>
		public static string fx()
		{
			return LazyStringTable.StringCache[2801] ?? LazyStringTable.LoadString(2801, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2802, preset to "2802".
		/// </summary>
		public static string fy()
		{
			return LazyStringTable.StringCache[2802] ?? LazyStringTable.LoadString(2802, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2803, preset to "2803".
		/// </summary>
		public static string fz()
		{
			return LazyStringTable.StringCache[2803] ?? LazyStringTable.LoadString(2803, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2804, preset to "2804".
		/// </summary>
		public static string iA()
		{
			return LazyStringTable.StringCache[2804] ?? LazyStringTable.LoadString(2804, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2805, preset to "2805".
		/// </summary>
		public static string iB()
		{
			return LazyStringTable.StringCache[2805] ?? LazyStringTable.LoadString(2805, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2806, preset to "2806".
		/// </summary>
		public static string iC()
		{
			return LazyStringTable.StringCache[2806] ?? LazyStringTable.LoadString(2806, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2807, preset to "2807".
		/// </summary>
		public static string iD()
		{
			return LazyStringTable.StringCache[2807] ?? LazyStringTable.LoadString(2807, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2808, preset to "2808".
		/// </summary>
		public static string iE()
		{
			return LazyStringTable.StringCache[2808] ?? LazyStringTable.LoadString(2808, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2809, preset to "2809".
		/// </summary>
		public static string iF()
		{
			return LazyStringTable.StringCache[2809] ?? LazyStringTable.LoadString(2809, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2810, preset to "2810".
		/// </summary>
		public static string ia()
		{
			return LazyStringTable.StringCache[2810] ?? LazyStringTable.LoadString(2810, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2811, preset to "2811".
		/// </summary>
		public static string ib()
		{
			return LazyStringTable.StringCache[2811] ?? LazyStringTable.LoadString(2811, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2812, preset to "2812".
		/// </summary>
		public static string ic()
		{
			return LazyStringTable.StringCache[2812] ?? LazyStringTable.LoadString(2812, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2813, preset to "2813".
		/// </summary>
		public static string id()
		{
			return LazyStringTable.StringCache[2813] ?? LazyStringTable.LoadString(2813, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2814, preset to "2814".
		/// </summary>
		public static string ie()
		{
			return LazyStringTable.StringCache[2814] ?? LazyStringTable.LoadString(2814, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2815, preset to "2815".
		/// </summary>
		public static string @if()
		{
			// The @ prefix lets the C# keyword if serve as this method's name, so callers must
			// also write @if(); dropping it would not compile.
			return LazyStringTable.StringCache[2815] ?? LazyStringTable.LoadString(2815, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2816, preset to "2816".
		/// </summary>
		public static string jE()
		{
			return LazyStringTable.StringCache[2816] ?? LazyStringTable.LoadString(2816, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2817, preset to "2817".
		/// </summary>
		public static string jo()
		{
			return LazyStringTable.StringCache[2817] ?? LazyStringTable.LoadString(2817, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2818, preset to "2818".
		/// </summary>
		public static string jt()
		{
			return LazyStringTable.StringCache[2818] ?? LazyStringTable.LoadString(2818, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2819, preset to "2819".
		/// </summary>
		public static string mG()
		{
			return LazyStringTable.StringCache[2819] ?? LazyStringTable.LoadString(2819, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2820, preset to "2820".
		/// </summary>
		public static string nV()
		{
			return LazyStringTable.StringCache[2820] ?? LazyStringTable.LoadString(2820, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2821, preset to "2821".
		/// </summary>
		public static string nY()
		{
			return LazyStringTable.StringCache[2821] ?? LazyStringTable.LoadString(2821, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2822, preset to "2822".
		/// </summary>
		public static string nZ()
		{
			return LazyStringTable.StringCache[2822] ?? LazyStringTable.LoadString(2822, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2823, preset to "2823".
		/// </summary>
		public static string nv()
		{
			return LazyStringTable.StringCache[2823] ?? LazyStringTable.LoadString(2823, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2824, preset to "2824".
		/// </summary>
		public static string nx()
		{
			return LazyStringTable.StringCache[2824] ?? LazyStringTable.LoadString(2824, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2825, preset to "2825".
		/// </summary>
		public static string ny()
		{
			return LazyStringTable.StringCache[2825] ?? LazyStringTable.LoadString(2825, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2826, preset to "2826".
		/// </summary>
		public static string op()
		{
			return LazyStringTable.StringCache[2826] ?? LazyStringTable.LoadString(2826, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2827, preset to "2827".
		/// </summary>
		public static string pA()
		{
			return LazyStringTable.StringCache[2827] ?? LazyStringTable.LoadString(2827, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2828, preset to "2828".
		/// </summary>
		public static string pB()
		{
			return LazyStringTable.StringCache[2828] ?? LazyStringTable.LoadString(2828, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2829, preset to "2829".
		/// </summary>
		public static string pC()
		{
			return LazyStringTable.StringCache[2829] ?? LazyStringTable.LoadString(2829, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2830, preset to "2830".
		/// </summary>
		public static string pD()
		{
			return LazyStringTable.StringCache[2830] ?? LazyStringTable.LoadString(2830, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2831, preset to "2831".
		/// </summary>
		public static string pE()
		{
			return LazyStringTable.StringCache[2831] ?? LazyStringTable.LoadString(2831, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2832, preset to "2832".
		/// </summary>
		public static string pF()
		{
			return LazyStringTable.StringCache[2832] ?? LazyStringTable.LoadString(2832, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2833, preset to "2833".
		/// </summary>
		public static string pG()
		{
			return LazyStringTable.StringCache[2833] ?? LazyStringTable.LoadString(2833, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2834, preset to "2834".
		/// </summary>
		public static string pH()
		{
			return LazyStringTable.StringCache[2834] ?? LazyStringTable.LoadString(2834, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2835, preset to "2835".
		/// </summary>
		public static string pI()
		{
			return LazyStringTable.StringCache[2835] ?? LazyStringTable.LoadString(2835, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2836, preset to "2836".
		/// </summary>
		public static string pJ()
		{
			return LazyStringTable.StringCache[2836] ?? LazyStringTable.LoadString(2836, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2837, preset to "2837".
		/// </summary>
		public static string pP()
		{
			return LazyStringTable.StringCache[2837] ?? LazyStringTable.LoadString(2837, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2838, preset to "2838".
		/// </summary>
		public static string pQ()
		{
			return LazyStringTable.StringCache[2838] ?? LazyStringTable.LoadString(2838, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2839, preset to "2839".
		/// </summary>
		public static string pR()
		{
			return LazyStringTable.StringCache[2839] ?? LazyStringTable.LoadString(2839, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2840, preset to "2840".
		/// </summary>
		public static string pU()
		{
			return LazyStringTable.StringCache[2840] ?? LazyStringTable.LoadString(2840, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2841, preset to "2841".
		/// </summary>
		public static string pY()
		{
			return LazyStringTable.StringCache[2841] ?? LazyStringTable.LoadString(2841, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2842, preset to "2842".
		/// </summary>
		public static string pa()
		{
			return LazyStringTable.StringCache[2842] ?? LazyStringTable.LoadString(2842, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2843, preset to "2843".
		/// </summary>
		public static string pb()
		{
			return LazyStringTable.StringCache[2843] ?? LazyStringTable.LoadString(2843, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2844, preset to "2844".
		/// </summary>
		public static string pc()
		{
			return LazyStringTable.StringCache[2844] ?? LazyStringTable.LoadString(2844, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2845, preset to "2845".
		/// </summary>
		public static string pd()
		{
			return LazyStringTable.StringCache[2845] ?? LazyStringTable.LoadString(2845, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2846, preset to "2846".
		/// </summary>
		public static string pe()
		{
			return LazyStringTable.StringCache[2846] ?? LazyStringTable.LoadString(2846, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2847, preset to "2847".
		/// </summary>
		public static string pf()
		{
			return LazyStringTable.StringCache[2847] ?? LazyStringTable.LoadString(2847, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2848, preset to "2848".
		/// </summary>
		public static string pg()
		{
			return LazyStringTable.StringCache[2848] ?? LazyStringTable.LoadString(2848, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2849, preset to "2849".
		/// </summary>
		public static string ph()
		{
			return LazyStringTable.StringCache[2849] ?? LazyStringTable.LoadString(2849, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2850, preset to "2850".
		/// </summary>
		public static string pi()
		{
			return LazyStringTable.StringCache[2850] ?? LazyStringTable.LoadString(2850, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2851, preset to "2851".
		/// </summary>
		public static string pj()
		{
			return LazyStringTable.StringCache[2851] ?? LazyStringTable.LoadString(2851, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2852, preset to "2852".
		/// </summary>
		public static string pp()
		{
			return LazyStringTable.StringCache[2852] ?? LazyStringTable.LoadString(2852, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2853, preset to "2853".
		/// </summary>
		public static string pq()
		{
			return LazyStringTable.StringCache[2853] ?? LazyStringTable.LoadString(2853, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2854, preset to "2854".
		/// </summary>
		public static string ps()
		{
			return LazyStringTable.StringCache[2854] ?? LazyStringTable.LoadString(2854, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2855, preset to "2855".
		/// </summary>
		public static string py()
		{
			return LazyStringTable.StringCache[2855] ?? LazyStringTable.LoadString(2855, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2856, preset to "2856".
		/// </summary>
		public static string qA()
		{
			return LazyStringTable.StringCache[2856] ?? LazyStringTable.LoadString(2856, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2857, preset to "2857".
		/// </summary>
		public static string qB()
		{
			return LazyStringTable.StringCache[2857] ?? LazyStringTable.LoadString(2857, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2858, preset to "2858".
		/// </summary>
		public static string qC()
		{
			return LazyStringTable.StringCache[2858] ?? LazyStringTable.LoadString(2858, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2859, preset to "2859".
		/// </summary>
		public static string qD()
		{
			return LazyStringTable.StringCache[2859] ?? LazyStringTable.LoadString(2859, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2860, preset to "2860".
		/// </summary>
		public static string qH()
		{
			return LazyStringTable.StringCache[2860] ?? LazyStringTable.LoadString(2860, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2861, preset to "2861".
		/// </summary>
		public static string qI()
		{
			return LazyStringTable.StringCache[2861] ?? LazyStringTable.LoadString(2861, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2862, preset to "2862".
		/// </summary>
		public static string qW()
		{
			return LazyStringTable.StringCache[2862] ?? LazyStringTable.LoadString(2862, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2863, preset to "2863".
		/// </summary>
		public static string qa()
		{
			return LazyStringTable.StringCache[2863] ?? LazyStringTable.LoadString(2863, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2864, preset to "2864".
		/// </summary>
		public static string qb()
		{
			return LazyStringTable.StringCache[2864] ?? LazyStringTable.LoadString(2864, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2865, preset to "2865".
		/// </summary>
		public static string qg()
		{
			return LazyStringTable.StringCache[2865] ?? LazyStringTable.LoadString(2865, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2866, preset to "2866".
		/// </summary>
		public static string qh()
		{
			return LazyStringTable.StringCache[2866] ?? LazyStringTable.LoadString(2866, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2867, preset to "2867".
		/// </summary>
		public static string qi()
		{
			return LazyStringTable.StringCache[2867] ?? LazyStringTable.LoadString(2867, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2868, preset to "2868".
		/// </summary>
		public static string qj()
		{
			return LazyStringTable.StringCache[2868] ?? LazyStringTable.LoadString(2868, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2869, preset to "2869".
		/// </summary>
		public static string rC()
		{
			return LazyStringTable.StringCache[2869] ?? LazyStringTable.LoadString(2869, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2870, preset to "2870".
		/// </summary>
		public static string rU()
		{
			return LazyStringTable.StringCache[2870] ?? LazyStringTable.LoadString(2870, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2871, preset to "2871".
		/// </summary>
		public static string rp()
		{
			return LazyStringTable.StringCache[2871] ?? LazyStringTable.LoadString(2871, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2872, preset to "2872".
		/// </summary>
		public static string rr()
		{
			return LazyStringTable.StringCache[2872] ?? LazyStringTable.LoadString(2872, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2873, preset to "2873".
		/// </summary>
		public static string rs()
		{
			return LazyStringTable.StringCache[2873] ?? LazyStringTable.LoadString(2873, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2874, preset to "2874".
		/// </summary>
		public static string rw()
		{
			return LazyStringTable.StringCache[2874] ?? LazyStringTable.LoadString(2874, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2875, preset to "2875".
		/// </summary>
		public static string sC()
		{
			return LazyStringTable.StringCache[2875] ?? LazyStringTable.LoadString(2875, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2876, preset to "2876".
		/// </summary>
		public static string sD()
		{
			return LazyStringTable.StringCache[2876] ?? LazyStringTable.LoadString(2876, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2877, preset to "2877".
		/// </summary>
		public static string sE()
		{
			return LazyStringTable.StringCache[2877] ?? LazyStringTable.LoadString(2877, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2878, preset to "2878".
		/// </summary>
		public static string sF()
		{
			return LazyStringTable.StringCache[2878] ?? LazyStringTable.LoadString(2878, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2879, preset to "2879".
		/// </summary>
		public static string sG()
		{
			return LazyStringTable.StringCache[2879] ?? LazyStringTable.LoadString(2879, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2880, preset to "2880".
		/// </summary>
		public static string sH()
		{
			return LazyStringTable.StringCache[2880] ?? LazyStringTable.LoadString(2880, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2881, preset to "2881".
		/// </summary>
		public static string sI()
		{
			return LazyStringTable.StringCache[2881] ?? LazyStringTable.LoadString(2881, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2882, preset to "2882".
		/// </summary>
		public static string sJ()
		{
			return LazyStringTable.StringCache[2882] ?? LazyStringTable.LoadString(2882, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2883, preset to "2883".
		/// </summary>
		public static string sK()
		{
			return LazyStringTable.StringCache[2883] ?? LazyStringTable.LoadString(2883, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2884, preset to "2884".
		/// </summary>
		public static string sL()
		{
			return LazyStringTable.StringCache[2884] ?? LazyStringTable.LoadString(2884, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2885, preset to "2885".
		/// </summary>
		public static string sM()
		{
			return LazyStringTable.StringCache[2885] ?? LazyStringTable.LoadString(2885, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2886, preset to "2886".
		/// </summary>
		public static string sN()
		{
			return LazyStringTable.StringCache[2886] ?? LazyStringTable.LoadString(2886, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2887, preset to "2887".
		/// </summary>
		public static string sb()
		{
			return LazyStringTable.StringCache[2887] ?? LazyStringTable.LoadString(2887, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2888, preset to "2888".
		/// </summary>
		public static string sc()
		{
			return LazyStringTable.StringCache[2888] ?? LazyStringTable.LoadString(2888, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2889, preset to "2889".
		/// </summary>
		public static string sd()
		{
			return LazyStringTable.StringCache[2889] ?? LazyStringTable.LoadString(2889, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2890, preset to "2890".
		/// </summary>
		public static string se()
		{
			return LazyStringTable.StringCache[2890] ?? LazyStringTable.LoadString(2890, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2891, preset to "2891".
		/// </summary>
		public static string sf()
		{
			return LazyStringTable.StringCache[2891] ?? LazyStringTable.LoadString(2891, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2892, preset to "2892".
		/// </summary>
		public static string sg()
		{
			return LazyStringTable.StringCache[2892] ?? LazyStringTable.LoadString(2892, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2893, preset to "2893".
		/// </summary>
		public static string sh()
		{
			return LazyStringTable.StringCache[2893] ?? LazyStringTable.LoadString(2893, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2894, preset to "2894".
		/// </summary>
		public static string si()
		{
			return LazyStringTable.StringCache[2894] ?? LazyStringTable.LoadString(2894, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2895, preset to "2895".
		/// </summary>
		public static string sj()
		{
			return LazyStringTable.StringCache[2895] ?? LazyStringTable.LoadString(2895, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2896, preset to "2896".
		/// </summary>
		public static string sk()
		{
			return LazyStringTable.StringCache[2896] ?? LazyStringTable.LoadString(2896, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2897, preset to "2897".
		/// </summary>
		public static string sl()
		{
			return LazyStringTable.StringCache[2897] ?? LazyStringTable.LoadString(2897, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2898, preset to "2898".
		/// </summary>
		public static string sm()
		{
			return LazyStringTable.StringCache[2898] ?? LazyStringTable.LoadString(2898, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2899, preset to "2899".
		/// </summary>
		public static string sn()
		{
			return LazyStringTable.StringCache[2899] ?? LazyStringTable.LoadString(2899, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2900, preset to "2900".
		/// </summary>
		public static string tD()
		{
			return LazyStringTable.StringCache[2900] ?? LazyStringTable.LoadString(2900, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2901, preset to "2901".
		/// </summary>
		public static string tH()
		{
			return LazyStringTable.StringCache[2901] ?? LazyStringTable.LoadString(2901, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2902, preset to "2902".
		/// </summary>
		public static string tI()
		{
			return LazyStringTable.StringCache[2902] ?? LazyStringTable.LoadString(2902, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2903, preset to "2903".
		/// </summary>
		public static string tL()
		{
			return LazyStringTable.StringCache[2903] ?? LazyStringTable.LoadString(2903, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2904, preset to "2904".
		/// </summary>
		public static string tO()
		{
			return LazyStringTable.StringCache[2904] ?? LazyStringTable.LoadString(2904, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2905, preset to "2905".
		/// </summary>
		public static string th()
		{
			return LazyStringTable.StringCache[2905] ?? LazyStringTable.LoadString(2905, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2906, preset to "2906".
		/// </summary>
		public static string tm()
		{
			return LazyStringTable.StringCache[2906] ?? LazyStringTable.LoadString(2906, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2907, preset to "2907".
		/// </summary>
		public static string tp()
		{
			return LazyStringTable.StringCache[2907] ?? LazyStringTable.LoadString(2907, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2908, preset to "2908".
		/// </summary>
		public static string wB()
		{
			return LazyStringTable.StringCache[2908] ?? LazyStringTable.LoadString(2908, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2909, preset to "2909".
		/// </summary>
		public static string wC()
		{
			return LazyStringTable.StringCache[2909] ?? LazyStringTable.LoadString(2909, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2910, preset to "2910".
		/// </summary>
		public static string wD()
		{
			return LazyStringTable.StringCache[2910] ?? LazyStringTable.LoadString(2910, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2911, preset to "2911".
		/// </summary>
		public static string wE()
		{
			return LazyStringTable.StringCache[2911] ?? LazyStringTable.LoadString(2911, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2912, preset to "2912".
		/// </summary>
		public static string wa()
		{
			return LazyStringTable.StringCache[2912] ?? LazyStringTable.LoadString(2912, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2913, preset to "2913".
		/// </summary>
		public static string wb()
		{
			return LazyStringTable.StringCache[2913] ?? LazyStringTable.LoadString(2913, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2914, preset to "2914".
		/// </summary>
		public static string wc()
		{
			return LazyStringTable.StringCache[2914] ?? LazyStringTable.LoadString(2914, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2915, preset to "2915".
		/// </summary>
		public static string wd()
		{
			return LazyStringTable.StringCache[2915] ?? LazyStringTable.LoadString(2915, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2916, preset to "2916".
		/// </summary>
		public static string we()
		{
			return LazyStringTable.StringCache[2916] ?? LazyStringTable.LoadString(2916, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2917, preset to "2917".
		/// </summary>
		public static string wf()
		{
			return LazyStringTable.StringCache[2917] ?? LazyStringTable.LoadString(2917, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2918, preset to "2918".
		/// </summary>
		public static string xA()
		{
			return LazyStringTable.StringCache[2918] ?? LazyStringTable.LoadString(2918, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2919, preset to "2919".
		/// </summary>
		public static string xB()
		{
			return LazyStringTable.StringCache[2919] ?? LazyStringTable.LoadString(2919, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2920, preset to "2920".
		/// </summary>
		public static string xC()
		{
			return LazyStringTable.StringCache[2920] ?? LazyStringTable.LoadString(2920, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2921, preset to "2921".
		/// </summary>
		public static string xF()
		{
			return LazyStringTable.StringCache[2921] ?? LazyStringTable.LoadString(2921, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2922, preset to "2922".
		/// </summary>
		public static string xG()
		{
			return LazyStringTable.StringCache[2922] ?? LazyStringTable.LoadString(2922, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2923, preset to "2923".
		/// </summary>
		public static string xH()
		{
			return LazyStringTable.StringCache[2923] ?? LazyStringTable.LoadString(2923, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2924, preset to "2924".
		/// </summary>
		public static string xI()
		{
			return LazyStringTable.StringCache[2924] ?? LazyStringTable.LoadString(2924, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2925, preset to "2925".
		/// </summary>
		public static string xJ()
		{
			return LazyStringTable.StringCache[2925] ?? LazyStringTable.LoadString(2925, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2926, preset to "2926".
		/// </summary>
		public static string xK()
		{
			return LazyStringTable.StringCache[2926] ?? LazyStringTable.LoadString(2926, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2927, preset to "2927".
		/// </summary>
		public static string xL()
		{
			return LazyStringTable.StringCache[2927] ?? LazyStringTable.LoadString(2927, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2928, preset to "2928".
		/// </summary>
		public static string xM()
		{
			return LazyStringTable.StringCache[2928] ?? LazyStringTable.LoadString(2928, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2929, preset to "2929".
		/// </summary>
		public static string xN()
		{
			return LazyStringTable.StringCache[2929] ?? LazyStringTable.LoadString(2929, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2930, preset to "2930".
		/// </summary>
		public static string xO()
		{
			return LazyStringTable.StringCache[2930] ?? LazyStringTable.LoadString(2930, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2931, preset to "2931".
		/// </summary>
		public static string xP()
		{
			return LazyStringTable.StringCache[2931] ?? LazyStringTable.LoadString(2931, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2932, preset to "2932".
		/// </summary>
		public static string xQ()
		{
			return LazyStringTable.StringCache[2932] ?? LazyStringTable.LoadString(2932, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2933, preset to "2933".
		/// </summary>
		public static string xa()
		{
			return LazyStringTable.StringCache[2933] ?? LazyStringTable.LoadString(2933, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2934, preset to "2934".
		/// </summary>
		public static string xf()
		{
			return LazyStringTable.StringCache[2934] ?? LazyStringTable.LoadString(2934, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2935, preset to "2935".
		/// </summary>
		public static string xg()
		{
			return LazyStringTable.StringCache[2935] ?? LazyStringTable.LoadString(2935, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2936, preset to "2936".
		/// </summary>
		public static string xh()
		{
			return LazyStringTable.StringCache[2936] ?? LazyStringTable.LoadString(2936, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2937, preset to "2937".
		/// </summary>
		public static string xi()
		{
			return LazyStringTable.StringCache[2937] ?? LazyStringTable.LoadString(2937, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2938, preset to "2938".
		/// </summary>
		public static string xj()
		{
			return LazyStringTable.StringCache[2938] ?? LazyStringTable.LoadString(2938, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2939, preset to "2939".
		/// </summary>
		public static string xk()
		{
			return LazyStringTable.StringCache[2939] ?? LazyStringTable.LoadString(2939, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2940, preset to "2940".
		/// </summary>
		public static string xl()
		{
			return LazyStringTable.StringCache[2940] ?? LazyStringTable.LoadString(2940, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2941, preset to "2941".
		/// </summary>
		public static string xm()
		{
			return LazyStringTable.StringCache[2941] ?? LazyStringTable.LoadString(2941, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2942, preset to "2942".
		/// </summary>
		public static string xn()
		{
			return LazyStringTable.StringCache[2942] ?? LazyStringTable.LoadString(2942, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2943, preset to "2943".
		/// </summary>
		public static string xo()
		{
			return LazyStringTable.StringCache[2943] ?? LazyStringTable.LoadString(2943, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2944, preset to "2944".
		/// </summary>
		public static string xp()
		{
			return LazyStringTable.StringCache[2944] ?? LazyStringTable.LoadString(2944, 6785, 0);
		}

		/// <summary>
		/// Returns slot 2945, preset to "2945".
		/// </summary>
		public static string xq()
		{
			// Index 2945 is the last slot of the 2946-slot cache and the highest any getter reads,
			// so adding a getter past it means growing the array in the static constructor first.
			return LazyStringTable.StringCache[2945] ?? LazyStringTable.LoadString(2945, 6785, 0);
		}
	}
}
