/*
 * Holds a table of 505 key and default-text rows, built once in the type initializer from
 * StringLookup.Get results and two rows with string literals. Row N is exposed through the static
 * property TextN. Each property converts its EntryIndex member to an int, and GetText reads that
 * slot's Value. That value stays the constructor default until ApplyOverrides stores a non-empty
 * replacement for the row's key. ApplyOverrides writes into the elements in place, and CopyTo
 * passes each key and current text to a sink; both walk rows 0 to 504. A row is found only by
 * position, so property numbers, enum order and array order must stay aligned.
 */
using System.Collections.Generic;

/// <summary>
/// Static table of the application's texts. Each TextN property returns the current text of one
/// table entry. Any overrides applied through ApplyOverrides are global for the process.
/// </summary>
public static class Resources
{
    #region Localized Strings

    /// <summary>
    /// Each property is a plain lookup with no caching, so it always returns the latest value,
    /// including overrides applied after startup.
    /// </summary>
    public static string Text0 => GetText(EntryIndex.Item0);
    /// <summary>
    /// Item1 converts to 1, so this reads s_entries[1]. That row passes 501 to StringLookup.Get for
    /// both its key and its default. Before any override, the key handed to valueReader and the
    /// text returned here therefore come from the same lookup argument.
    /// </summary>
    public static string Text1 => GetText(EntryIndex.Item1);
    /// <summary>
    /// Row 2 builds its key from StringLookup.Get(1300) and its default from
    /// StringLookup.Get(1301). Because they differ, the string ApplyOverrides hands to valueReader
    /// for this row is not the text this property shows before an override.
    /// </summary>
    public static string Text2 => GetText(EntryIndex.Item2);
    /// <summary>
    /// Row 3 pairs StringLookup.Get(553) as key with StringLookup.Get(554) as default. Nothing is
    /// cached here, but a caller that copies the result into its own field still holds the old text
    /// after a later ApplyOverrides call.
    /// </summary>
    public static string Text3 => GetText(EntryIndex.Item3);
    /// <summary>
    /// Row 4 is keyed by StringLookup.Get(580) with default StringLookup.Get(593). Unlike rows 2
    /// and 3, its two arguments are not adjacent numbers.
    /// </summary>
    public static string Text4 => GetText(EntryIndex.Item4);
    /// <summary>
    /// Rows 5 and 6 each reuse one argument, 246 and 247, for key and default. An override returned
    /// for either key therefore replaces text that started out as the key's own lookup result.
    /// </summary>
    public static string Text5 => GetText(EntryIndex.Item5);
    public static string Text6 => GetText(EntryIndex.Item6);
    /// <summary>
    /// Row 7 is the one row built entirely from literals, with key B and default B. valueReader is
    /// asked about the key B, and Entry.ToString gives Key: B, Value: B until an override is
    /// stored.
    /// </summary>
    public static string Text7 => GetText(EntryIndex.Item7);
    /// <summary>
    /// Rows 8, 9 and 10 use 883, 884 and 885 for both key and default. Each of these three
    /// properties starts out returning the text of its own key.
    /// </summary>
    public static string Text8 => GetText(EntryIndex.Item8);
    public static string Text9 => GetText(EntryIndex.Item9);
    public static string Text10 => GetText(EntryIndex.Item10);
    /// <summary>
    /// Rows 11 and 12 keep the key-equals-default pattern with arguments 1302 and 1303. Row 13 then
    /// uses 720 for both, so the lookup arguments do not follow table order.
    /// </summary>
    public static string Text11 => GetText(EntryIndex.Item11);
    public static string Text12 => GetText(EntryIndex.Item12);
    public static string Text13 => GetText(EntryIndex.Item13);
    /// <summary>
    /// Row 14 starts a run whose default argument is the key argument plus one: 1304 and 1305 here,
    /// then 1306 and 1307 for row 15, up to row 18 with 1312 and 1313.
    /// </summary>
    public static string Text14 => GetText(EntryIndex.Item14);
    public static string Text15 => GetText(EntryIndex.Item15);
    public static string Text16 => GetText(EntryIndex.Item16);
    /// <summary>
    /// Worked override: suppose valueReader returns the string X for the key built from
    /// StringLookup.Get(1310). ApplyOverrides stores X in row 17, and this property returns X from
    /// then on. The row's DefaultValue still holds the StringLookup.Get(1311) result.
    /// </summary>
    public static string Text17 => GetText(EntryIndex.Item17);
    public static string Text18 => GetText(EntryIndex.Item18);
    /// <summary>
    /// Row 19 breaks the plus-one run by using 1314 for both key and default. Row 20 resumes it
    /// with 1315 and 1316, and rows 21 to 23 keep the same plus-one pairing.
    /// </summary>
    public static string Text19 => GetText(EntryIndex.Item19);
    public static string Text20 => GetText(EntryIndex.Item20);
    public static string Text21 => GetText(EntryIndex.Item21);
    public static string Text22 => GetText(EntryIndex.Item22);
    public static string Text23 => GetText(EntryIndex.Item23);
    /// <summary>
    /// Row 24 again uses one argument, 1323, for key and default. Row 25 does the same with 1268,
    /// far from the arguments around it.
    /// </summary>
    public static string Text24 => GetText(EntryIndex.Item24);
    public static string Text25 => GetText(EntryIndex.Item25);
    /// <summary>
    /// From row 26 to row 60 the key argument rises by two per row, from 1324 to 1392, with the
    /// default one above it. Worked example: for row 40, 1324 plus 2 times 14 gives key
    /// StringLookup.Get(1352) and default StringLookup.Get(1353).
    /// </summary>
    public static string Text26 => GetText(EntryIndex.Item26);
    public static string Text27 => GetText(EntryIndex.Item27);
    public static string Text28 => GetText(EntryIndex.Item28);
    public static string Text29 => GetText(EntryIndex.Item29);
    public static string Text30 => GetText(EntryIndex.Item30);
    public static string Text31 => GetText(EntryIndex.Item31);
    public static string Text32 => GetText(EntryIndex.Item32);
    public static string Text33 => GetText(EntryIndex.Item33);
    public static string Text34 => GetText(EntryIndex.Item34);
    public static string Text35 => GetText(EntryIndex.Item35);
    public static string Text36 => GetText(EntryIndex.Item36);
    public static string Text37 => GetText(EntryIndex.Item37);
    public static string Text38 => GetText(EntryIndex.Item38);
    public static string Text39 => GetText(EntryIndex.Item39);
    public static string Text40 => GetText(EntryIndex.Item40);
    public static string Text41 => GetText(EntryIndex.Item41);
    public static string Text42 => GetText(EntryIndex.Item42);
    public static string Text43 => GetText(EntryIndex.Item43);
    /// <summary>
    /// Row 44 follows the same step: 1324 plus 2 times 18 gives key argument 1360 and default 1361.
    /// ApplyOverrides asks valueReader about this key on its 45th call, since its calls start at
    /// row 0.
    /// </summary>
    public static string Text44 => GetText(EntryIndex.Item44);
    public static string Text45 => GetText(EntryIndex.Item45);
    public static string Text46 => GetText(EntryIndex.Item46);
    public static string Text47 => GetText(EntryIndex.Item47);
    public static string Text48 => GetText(EntryIndex.Item48);
    public static string Text49 => GetText(EntryIndex.Item49);
    public static string Text50 => GetText(EntryIndex.Item50);
    public static string Text51 => GetText(EntryIndex.Item51);
    public static string Text52 => GetText(EntryIndex.Item52);
    public static string Text53 => GetText(EntryIndex.Item53);
    public static string Text54 => GetText(EntryIndex.Item54);
    public static string Text55 => GetText(EntryIndex.Item55);
    public static string Text56 => GetText(EntryIndex.Item56);
    public static string Text57 => GetText(EntryIndex.Item57);
    public static string Text58 => GetText(EntryIndex.Item58);
    public static string Text59 => GetText(EntryIndex.Item59);
    /// <summary>
    /// Row 60 closes the stepping run with key argument 1392 and default 1393, which matches 1324
    /// plus 2 times 34.
    /// </summary>
    public static string Text60 => GetText(EntryIndex.Item60);
    /// <summary>
    /// Row 61 takes its key from StringLookup.Get(903) and row 62 from StringLookup.Get(1395), yet
    /// both pass 1394 for their default. Before overrides, Text61 and Text62 start from the same
    /// lookup argument. ApplyOverrides asks about each key separately, so the two can end up with
    /// different texts.
    /// </summary>
    public static string Text61 => GetText(EntryIndex.Item61);
    public static string Text62 => GetText(EntryIndex.Item62);
    /// <summary>
    /// Rows 63 to 67 return to plus-one pairs, from 1396 and 1397 up to 1404 and 1405. Row 68 then
    /// uses 1406 for both key and default.
    /// </summary>
    public static string Text63 => GetText(EntryIndex.Item63);
    public static string Text64 => GetText(EntryIndex.Item64);
    public static string Text65 => GetText(EntryIndex.Item65);
    public static string Text66 => GetText(EntryIndex.Item66);
    public static string Text67 => GetText(EntryIndex.Item67);
    public static string Text68 => GetText(EntryIndex.Item68);
    public static string Text69 => GetText(EntryIndex.Item69);
    public static string Text70 => GetText(EntryIndex.Item70);
    /// <summary>
    /// Row 71 pairs key StringLookup.Get(225) with default StringLookup.Get(1411). Its neighbours
    /// use 1409 and 1410 for row 70, and 1412 and 1413 for row 72.
    /// </summary>
    public static string Text71 => GetText(EntryIndex.Item71);
    public static string Text72 => GetText(EntryIndex.Item72);
    public static string Text73 => GetText(EntryIndex.Item73);
    /// <summary>
    /// Rows 74 and 75 each use one argument, 1416 and 1417, for key and default. Before overrides
    /// these two properties return their own key texts.
    /// </summary>
    public static string Text74 => GetText(EntryIndex.Item74);
    public static string Text75 => GetText(EntryIndex.Item75);
    public static string Text76 => GetText(EntryIndex.Item76);
    public static string Text77 => GetText(EntryIndex.Item77);
    public static string Text78 => GetText(EntryIndex.Item78);
    public static string Text79 => GetText(EntryIndex.Item79);
    public static string Text80 => GetText(EntryIndex.Item80);
    public static string Text81 => GetText(EntryIndex.Item81);
    public static string Text82 => GetText(EntryIndex.Item82);
    public static string Text83 => GetText(EntryIndex.Item83);
    /// <summary>
    /// Row 84 pairs 545 with 546, and row 85 uses 547 for both key and default. Row 83 (1432 and
    /// 1433) and row 86 (1434 and 1435) sit on either side.
    /// </summary>
    public static string Text84 => GetText(EntryIndex.Item84);
    public static string Text85 => GetText(EntryIndex.Item85);
    public static string Text86 => GetText(EntryIndex.Item86);
    public static string Text87 => GetText(EntryIndex.Item87);
    public static string Text88 => GetText(EntryIndex.Item88);
    public static string Text89 => GetText(EntryIndex.Item89);
    public static string Text90 => GetText(EntryIndex.Item90);
    public static string Text91 => GetText(EntryIndex.Item91);
    public static string Text92 => GetText(EntryIndex.Item92);
    /// <summary>
    /// Rows 93, 94 and 95 use 1448, 1449 and 1450 for both key and default. Row 96 does the same
    /// with 202.
    /// </summary>
    public static string Text93 => GetText(EntryIndex.Item93);
    /// <summary>
    /// Row 94 passes 1449 to StringLookup.Get for key and default, and row 216 passes the same 1449
    /// for its default. Before overrides, Text94 and Text216 start from the same lookup argument
    /// even though their keys differ.
    /// </summary>
    public static string Text94 => GetText(EntryIndex.Item94);
    public static string Text95 => GetText(EntryIndex.Item95);
    public static string Text96 => GetText(EntryIndex.Item96);
    public static string Text97 => GetText(EntryIndex.Item97);
    public static string Text98 => GetText(EntryIndex.Item98);
    public static string Text99 => GetText(EntryIndex.Item99);
    public static string Text100 => GetText(EntryIndex.Item100);
    public static string Text101 => GetText(EntryIndex.Item101);
    public static string Text102 => GetText(EntryIndex.Item102);
    public static string Text103 => GetText(EntryIndex.Item103);
    public static string Text104 => GetText(EntryIndex.Item104);
    public static string Text105 => GetText(EntryIndex.Item105);
    public static string Text106 => GetText(EntryIndex.Item106);
    /// <summary>
    /// Row 107 is keyed by StringLookup.Get(1061) with default StringLookup.Get(1471). The other
    /// rows from 97 to 123 pair an argument with the next one up.
    /// </summary>
    public static string Text107 => GetText(EntryIndex.Item107);
    public static string Text108 => GetText(EntryIndex.Item108);
    public static string Text109 => GetText(EntryIndex.Item109);
    public static string Text110 => GetText(EntryIndex.Item110);
    public static string Text111 => GetText(EntryIndex.Item111);
    public static string Text112 => GetText(EntryIndex.Item112);
    public static string Text113 => GetText(EntryIndex.Item113);
    public static string Text114 => GetText(EntryIndex.Item114);
    public static string Text115 => GetText(EntryIndex.Item115);
    public static string Text116 => GetText(EntryIndex.Item116);
    public static string Text117 => GetText(EntryIndex.Item117);
    public static string Text118 => GetText(EntryIndex.Item118);
    public static string Text119 => GetText(EntryIndex.Item119);
    public static string Text120 => GetText(EntryIndex.Item120);
    public static string Text121 => GetText(EntryIndex.Item121);
    public static string Text122 => GetText(EntryIndex.Item122);
    public static string Text123 => GetText(EntryIndex.Item123);
    /// <summary>
    /// Row 124 pairs 711 with 712. Rows 125 and 126 then use 696 and 695 for both key and default,
    /// in descending order.
    /// </summary>
    public static string Text124 => GetText(EntryIndex.Item124);
    public static string Text125 => GetText(EntryIndex.Item125);
    public static string Text126 => GetText(EntryIndex.Item126);
    /// <summary>
    /// Rows 127 to 137 form a run of eleven rows whose key and default share one argument, 1504
    /// through 1514 in order. Worked example: row 133 is 1504 plus 6, so Text133 starts as the
    /// StringLookup.Get(1510) result.
    /// </summary>
    public static string Text127 => GetText(EntryIndex.Item127);
    public static string Text128 => GetText(EntryIndex.Item128);
    public static string Text129 => GetText(EntryIndex.Item129);
    public static string Text130 => GetText(EntryIndex.Item130);
    public static string Text131 => GetText(EntryIndex.Item131);
    public static string Text132 => GetText(EntryIndex.Item132);
    public static string Text133 => GetText(EntryIndex.Item133);
    public static string Text134 => GetText(EntryIndex.Item134);
    public static string Text135 => GetText(EntryIndex.Item135);
    public static string Text136 => GetText(EntryIndex.Item136);
    public static string Text137 => GetText(EntryIndex.Item137);
    /// <summary>
    /// Row 138 ends that run by pairing 1515 with 1516. Rows 139 and 140 continue with 1517 and
    /// 1518, then 1519 and 1520.
    /// </summary>
    public static string Text138 => GetText(EntryIndex.Item138);
    public static string Text139 => GetText(EntryIndex.Item139);
    public static string Text140 => GetText(EntryIndex.Item140);
    /// <summary>
    /// Rows 141 to 144 each use one argument, 1521 up to 1524, for both key and default. Their
    /// initial text is the lookup result of their key argument.
    /// </summary>
    public static string Text141 => GetText(EntryIndex.Item141);
    public static string Text142 => GetText(EntryIndex.Item142);
    public static string Text143 => GetText(EntryIndex.Item143);
    public static string Text144 => GetText(EntryIndex.Item144);
    public static string Text145 => GetText(EntryIndex.Item145);
    public static string Text146 => GetText(EntryIndex.Item146);
    public static string Text147 => GetText(EntryIndex.Item147);
    public static string Text148 => GetText(EntryIndex.Item148);
    public static string Text149 => GetText(EntryIndex.Item149);
    public static string Text150 => GetText(EntryIndex.Item150);
    public static string Text151 => GetText(EntryIndex.Item151);
    public static string Text152 => GetText(EntryIndex.Item152);
    public static string Text153 => GetText(EntryIndex.Item153);
    /// <summary>
    /// Rows 154 and 155 use 1543 and 1544 for both key and default, and row 156 pairs 1545 with
    /// 1546.
    /// </summary>
    public static string Text154 => GetText(EntryIndex.Item154);
    public static string Text155 => GetText(EntryIndex.Item155);
    public static string Text156 => GetText(EntryIndex.Item156);
    /// <summary>
    /// Row 157 uses 550 for both key and default, between row 156 (1545 and 1546) and row 158,
    /// whose key argument is 1547.
    /// </summary>
    public static string Text157 => GetText(EntryIndex.Item157);
    /// <summary>
    /// Row 158 takes its key from StringLookup.Get(1547) and its default from
    /// StringLookup.Get(1250), so its key and initial text come from arguments far apart.
    /// </summary>
    public static string Text158 => GetText(EntryIndex.Item158);
    public static string Text159 => GetText(EntryIndex.Item159);
    public static string Text160 => GetText(EntryIndex.Item160);
    /// <summary>
    /// Row 161 pairs 1069 with 1070. Rows 162 to 174 then step by two from key 1552 to key 1576,
    /// each with the next argument as its default.
    /// </summary>
    public static string Text161 => GetText(EntryIndex.Item161);
    public static string Text162 => GetText(EntryIndex.Item162);
    public static string Text163 => GetText(EntryIndex.Item163);
    public static string Text164 => GetText(EntryIndex.Item164);
    public static string Text165 => GetText(EntryIndex.Item165);
    public static string Text166 => GetText(EntryIndex.Item166);
    public static string Text167 => GetText(EntryIndex.Item167);
    public static string Text168 => GetText(EntryIndex.Item168);
    public static string Text169 => GetText(EntryIndex.Item169);
    public static string Text170 => GetText(EntryIndex.Item170);
    public static string Text171 => GetText(EntryIndex.Item171);
    public static string Text172 => GetText(EntryIndex.Item172);
    public static string Text173 => GetText(EntryIndex.Item173);
    public static string Text174 => GetText(EntryIndex.Item174);
    /// <summary>
    /// Row 175 pairs key argument 191 with default 1578. It sits between row 174 (1576 and 1577)
    /// and row 176 (1579 and 1580).
    /// </summary>
    public static string Text175 => GetText(EntryIndex.Item175);
    public static string Text176 => GetText(EntryIndex.Item176);
    public static string Text177 => GetText(EntryIndex.Item177);
    public static string Text178 => GetText(EntryIndex.Item178);
    public static string Text179 => GetText(EntryIndex.Item179);
    public static string Text180 => GetText(EntryIndex.Item180);
    public static string Text181 => GetText(EntryIndex.Item181);
    public static string Text182 => GetText(EntryIndex.Item182);
    public static string Text183 => GetText(EntryIndex.Item183);
    /// <summary>
    /// Row 184 is in the run from row 176 to row 199, where the key argument is 1579 plus two per
    /// row. Here 1579 plus 2 times 8 gives key 1595 and default 1596.
    /// </summary>
    public static string Text184 => GetText(EntryIndex.Item184);
    public static string Text185 => GetText(EntryIndex.Item185);
    public static string Text186 => GetText(EntryIndex.Item186);
    public static string Text187 => GetText(EntryIndex.Item187);
    public static string Text188 => GetText(EntryIndex.Item188);
    public static string Text189 => GetText(EntryIndex.Item189);
    public static string Text190 => GetText(EntryIndex.Item190);
    public static string Text191 => GetText(EntryIndex.Item191);
    public static string Text192 => GetText(EntryIndex.Item192);
    public static string Text193 => GetText(EntryIndex.Item193);
    public static string Text194 => GetText(EntryIndex.Item194);
    public static string Text195 => GetText(EntryIndex.Item195);
    public static string Text196 => GetText(EntryIndex.Item196);
    public static string Text197 => GetText(EntryIndex.Item197);
    public static string Text198 => GetText(EntryIndex.Item198);
    public static string Text199 => GetText(EntryIndex.Item199);
    /// <summary>
    /// Rows 200 and 201 interrupt the stepping with 1059 and 1060, then key 390 and default 579.
    /// Row 202 resumes at 1627 and 1628.
    /// </summary>
    public static string Text200 => GetText(EntryIndex.Item200);
    public static string Text201 => GetText(EntryIndex.Item201);
    public static string Text202 => GetText(EntryIndex.Item202);
    public static string Text203 => GetText(EntryIndex.Item203);
    public static string Text204 => GetText(EntryIndex.Item204);
    public static string Text205 => GetText(EntryIndex.Item205);
    public static string Text206 => GetText(EntryIndex.Item206);
    public static string Text207 => GetText(EntryIndex.Item207);
    public static string Text208 => GetText(EntryIndex.Item208);
    public static string Text209 => GetText(EntryIndex.Item209);
    public static string Text210 => GetText(EntryIndex.Item210);
    public static string Text211 => GetText(EntryIndex.Item211);
    public static string Text212 => GetText(EntryIndex.Item212);
    /// <summary>
    /// Row 213 pairs 1034 with 1035. It breaks a plus-one run that goes from row 202 at 1627 to row
    /// 227 at 1674, which row 216 also breaks.
    /// </summary>
    public static string Text213 => GetText(EntryIndex.Item213);
    public static string Text214 => GetText(EntryIndex.Item214);
    public static string Text215 => GetText(EntryIndex.Item215);
    /// <summary>
    /// Row 216 keys on StringLookup.Get(1653) but defaults to StringLookup.Get(1449), the argument
    /// row 94 uses for both key and default. An override for row 94's key does not reach this row,
    /// because ApplyOverrides consults only this row's own key here.
    /// </summary>
    public static string Text216 => GetText(EntryIndex.Item216);
    public static string Text217 => GetText(EntryIndex.Item217);
    public static string Text218 => GetText(EntryIndex.Item218);
    public static string Text219 => GetText(EntryIndex.Item219);
    public static string Text220 => GetText(EntryIndex.Item220);
    public static string Text221 => GetText(EntryIndex.Item221);
    public static string Text222 => GetText(EntryIndex.Item222);
    public static string Text223 => GetText(EntryIndex.Item223);
    public static string Text224 => GetText(EntryIndex.Item224);
    public static string Text225 => GetText(EntryIndex.Item225);
    public static string Text226 => GetText(EntryIndex.Item226);
    public static string Text227 => GetText(EntryIndex.Item227);
    /// <summary>
    /// Row 228 uses 914 for key and default, and row 229 keys on 1676 with the same 914 default.
    /// Text228 and Text229 therefore start from one lookup argument.
    /// </summary>
    public static string Text228 => GetText(EntryIndex.Item228);
    public static string Text229 => GetText(EntryIndex.Item229);
    public static string Text230 => GetText(EntryIndex.Item230);
    public static string Text231 => GetText(EntryIndex.Item231);
    public static string Text232 => GetText(EntryIndex.Item232);
    public static string Text233 => GetText(EntryIndex.Item233);
    /// <summary>
    /// Row 234 pairs key argument 397 with default 1679, and row 235 pairs 1124 with 1680. The two
    /// defaults are consecutive while their keys are not.
    /// </summary>
    public static string Text234 => GetText(EntryIndex.Item234);
    public static string Text235 => GetText(EntryIndex.Item235);
    /// <summary>
    /// Row 236 uses 688 for both, and row 238 keys on 689 with default 1683. Rows 237 and 239 are
    /// plus-one pairs, 1681 and 1682, and 1684 and 1685.
    /// </summary>
    public static string Text236 => GetText(EntryIndex.Item236);
    public static string Text237 => GetText(EntryIndex.Item237);
    public static string Text238 => GetText(EntryIndex.Item238);
    public static string Text239 => GetText(EntryIndex.Item239);
    public static string Text240 => GetText(EntryIndex.Item240);
    public static string Text241 => GetText(EntryIndex.Item241);
    public static string Text242 => GetText(EntryIndex.Item242);
    public static string Text243 => GetText(EntryIndex.Item243);
    public static string Text244 => GetText(EntryIndex.Item244);
    /// <summary>
    /// Row 245 uses 42 for key and default, and row 246 keys on 1694 with the same 42 default. An
    /// override stored for one does not change the other, because each row's _value is a separate
    /// field in its own array element.
    /// </summary>
    public static string Text245 => GetText(EntryIndex.Item245);
    public static string Text246 => GetText(EntryIndex.Item246);
    public static string Text247 => GetText(EntryIndex.Item247);
    public static string Text248 => GetText(EntryIndex.Item248);
    /// <summary>
    /// Row 249 pairs key 232 with default 923, and row 250 uses 924 for both. Row 249's default and
    /// row 250's key are therefore consecutive arguments.
    /// </summary>
    public static string Text249 => GetText(EntryIndex.Item249);
    public static string Text250 => GetText(EntryIndex.Item250);
    /// <summary>
    /// Rows 251 and 252 share default argument 1014. Row 251 also keys on 1014, and row 252 keys on
    /// 1695.
    /// </summary>
    public static string Text251 => GetText(EntryIndex.Item251);
    public static string Text252 => GetText(EntryIndex.Item252);
    public static string Text253 => GetText(EntryIndex.Item253);
    /// <summary>
    /// Row 254 keys on StringLookup.Get(1696) with default StringLookup.Get(1017). Its neighbour
    /// row 253 pairs 1015 with 1016.
    /// </summary>
    public static string Text254 => GetText(EntryIndex.Item254);
    public static string Text255 => GetText(EntryIndex.Item255);
    public static string Text256 => GetText(EntryIndex.Item256);
    public static string Text257 => GetText(EntryIndex.Item257);
    /// <summary>
    /// Row 258 pairs 1027 with 1028, and row 259 keys on 1697 with the same 1028 default. This is
    /// the third shared-default pair in this stretch, after rows 245 and 246 and rows 251 and 252.
    /// </summary>
    public static string Text258 => GetText(EntryIndex.Item258);
    public static string Text259 => GetText(EntryIndex.Item259);
    /// <summary>
    /// Rows 260 and 261 repeat the pattern with argument 99. Row 260 uses it for both key and
    /// default, while row 261 keys on 1698 and defaults to 99.
    /// </summary>
    public static string Text260 => GetText(EntryIndex.Item260);
    public static string Text261 => GetText(EntryIndex.Item261);
    public static string Text262 => GetText(EntryIndex.Item262);
    public static string Text263 => GetText(EntryIndex.Item263);
    public static string Text264 => GetText(EntryIndex.Item264);
    public static string Text265 => GetText(EntryIndex.Item265);
    public static string Text266 => GetText(EntryIndex.Item266);
    /// <summary>
    /// Row 267 keys on 183 and defaults to 1008. Around it, rows 263 to 266 pair 1000 with 1001 up
    /// to 1006 with 1007.
    /// </summary>
    public static string Text267 => GetText(EntryIndex.Item267);
    public static string Text268 => GetText(EntryIndex.Item268);
    public static string Text269 => GetText(EntryIndex.Item269);
    public static string Text270 => GetText(EntryIndex.Item270);
    public static string Text271 => GetText(EntryIndex.Item271);
    /// <summary>
    /// Row 272 pairs key argument 583 with default 834. Rows 273 and 274 then share default 925,
    /// keyed by 592 and 1705.
    /// </summary>
    public static string Text272 => GetText(EntryIndex.Item272);
    public static string Text273 => GetText(EntryIndex.Item273);
    public static string Text274 => GetText(EntryIndex.Item274);
    public static string Text275 => GetText(EntryIndex.Item275);
    public static string Text276 => GetText(EntryIndex.Item276);
    public static string Text277 => GetText(EntryIndex.Item277);
    public static string Text278 => GetText(EntryIndex.Item278);
    public static string Text279 => GetText(EntryIndex.Item279);
    public static string Text280 => GetText(EntryIndex.Item280);
    public static string Text281 => GetText(EntryIndex.Item281);
    public static string Text282 => GetText(EntryIndex.Item282);
    public static string Text283 => GetText(EntryIndex.Item283);
    public static string Text284 => GetText(EntryIndex.Item284);
    public static string Text285 => GetText(EntryIndex.Item285);
    public static string Text286 => GetText(EntryIndex.Item286);
    /// <summary>
    /// Row 287 keys on 1109 and defaults to 849. Row 288 pairs 850 with 851, so this row's default
    /// and row 288's key are adjacent arguments.
    /// </summary>
    public static string Text287 => GetText(EntryIndex.Item287);
    public static string Text288 => GetText(EntryIndex.Item288);
    public static string Text289 => GetText(EntryIndex.Item289);
    /// <summary>
    /// Row 290 pairs key argument 457 with default argument 599. ApplyOverrides reads the key from
    /// the stored element, so the key argument decides which answer this row receives from
    /// valueReader.
    /// </summary>
    public static string Text290 => GetText(EntryIndex.Item290);
    public static string Text291 => GetText(EntryIndex.Item291);
    public static string Text292 => GetText(EntryIndex.Item292);
    public static string Text293 => GetText(EntryIndex.Item293);
    public static string Text294 => GetText(EntryIndex.Item294);
    public static string Text295 => GetText(EntryIndex.Item295);
    public static string Text296 => GetText(EntryIndex.Item296);
    public static string Text297 => GetText(EntryIndex.Item297);
    public static string Text298 => GetText(EntryIndex.Item298);
    /// <summary>
    /// Row 299 keys on 598 and row 300 on 1722, and both default to 952. After an ApplyOverrides
    /// call the two can differ, depending on what valueReader returns for each key, including an
    /// empty answer for one of them.
    /// </summary>
    public static string Text299 => GetText(EntryIndex.Item299);
    public static string Text300 => GetText(EntryIndex.Item300);
    public static string Text301 => GetText(EntryIndex.Item301);
    public static string Text302 => GetText(EntryIndex.Item302);
    public static string Text303 => GetText(EntryIndex.Item303);
    public static string Text304 => GetText(EntryIndex.Item304);
    public static string Text305 => GetText(EntryIndex.Item305);
    public static string Text306 => GetText(EntryIndex.Item306);
    public static string Text307 => GetText(EntryIndex.Item307);
    public static string Text308 => GetText(EntryIndex.Item308);
    public static string Text309 => GetText(EntryIndex.Item309);
    /// <summary>
    /// Row 310 keys on StringLookup.Get(1112) and defaults to StringLookup.Get(856), and row 311
    /// pairs 857 with 959.
    /// </summary>
    public static string Text310 => GetText(EntryIndex.Item310);
    public static string Text311 => GetText(EntryIndex.Item311);
    public static string Text312 => GetText(EntryIndex.Item312);
    public static string Text313 => GetText(EntryIndex.Item313);
    public static string Text314 => GetText(EntryIndex.Item314);
    public static string Text315 => GetText(EntryIndex.Item315);
    public static string Text316 => GetText(EntryIndex.Item316);
    public static string Text317 => GetText(EntryIndex.Item317);
    public static string Text318 => GetText(EntryIndex.Item318);
    public static string Text319 => GetText(EntryIndex.Item319);
    public static string Text320 => GetText(EntryIndex.Item320);
    public static string Text321 => GetText(EntryIndex.Item321);
    public static string Text322 => GetText(EntryIndex.Item322);
    public static string Text323 => GetText(EntryIndex.Item323);
    public static string Text324 => GetText(EntryIndex.Item324);
    public static string Text325 => GetText(EntryIndex.Item325);
    public static string Text326 => GetText(EntryIndex.Item326);
    /// <summary>
    /// Row 327 pairs key 1040 with default 1741. Rows 328, 329 and 330 then use keys 465, 466 and
    /// 467 with defaults 982, 983 and 986.
    /// </summary>
    public static string Text327 => GetText(EntryIndex.Item327);
    public static string Text328 => GetText(EntryIndex.Item328);
    public static string Text329 => GetText(EntryIndex.Item329);
    public static string Text330 => GetText(EntryIndex.Item330);
    public static string Text331 => GetText(EntryIndex.Item331);
    public static string Text332 => GetText(EntryIndex.Item332);
    public static string Text333 => GetText(EntryIndex.Item333);
    public static string Text334 => GetText(EntryIndex.Item334);
    public static string Text335 => GetText(EntryIndex.Item335);
    public static string Text336 => GetText(EntryIndex.Item336);
    public static string Text337 => GetText(EntryIndex.Item337);
    public static string Text338 => GetText(EntryIndex.Item338);
    /// <summary>
    /// Row 339 uses 997 for both key and default, and row 340 keys on 1744 with default 998.
    /// </summary>
    public static string Text339 => GetText(EntryIndex.Item339);
    public static string Text340 => GetText(EntryIndex.Item340);
    public static string Text341 => GetText(EntryIndex.Item341);
    public static string Text342 => GetText(EntryIndex.Item342);
    /// <summary>
    /// Rows 343 and 344 share default argument 906, keyed by 905 and 1747. Row 345 pairs 907 with
    /// 908, and row 346 uses 909 for both.
    /// </summary>
    public static string Text343 => GetText(EntryIndex.Item343);
    public static string Text344 => GetText(EntryIndex.Item344);
    public static string Text345 => GetText(EntryIndex.Item345);
    public static string Text346 => GetText(EntryIndex.Item346);
    public static string Text347 => GetText(EntryIndex.Item347);
    public static string Text348 => GetText(EntryIndex.Item348);
    public static string Text349 => GetText(EntryIndex.Item349);
    /// <summary>
    /// Row 350 pairs 900 with 901, and row 351 keys on 1752 with default 902. Rows 352 and 353 then
    /// share default 913, and row 352 also keys on 913.
    /// </summary>
    public static string Text350 => GetText(EntryIndex.Item350);
    public static string Text351 => GetText(EntryIndex.Item351);
    public static string Text352 => GetText(EntryIndex.Item352);
    public static string Text353 => GetText(EntryIndex.Item353);
    public static string Text354 => GetText(EntryIndex.Item354);
    public static string Text355 => GetText(EntryIndex.Item355);
    public static string Text356 => GetText(EntryIndex.Item356);
    public static string Text357 => GetText(EntryIndex.Item357);
    public static string Text358 => GetText(EntryIndex.Item358);
    public static string Text359 => GetText(EntryIndex.Item359);
    public static string Text360 => GetText(EntryIndex.Item360);
    public static string Text361 => GetText(EntryIndex.Item361);
    /// <summary>
    /// Row 362 keys on 691 with default 828, and row 363 keys on 706 with default 829. Here
    /// consecutive rows have consecutive default arguments but unrelated keys.
    /// </summary>
    public static string Text362 => GetText(EntryIndex.Item362);
    public static string Text363 => GetText(EntryIndex.Item363);
    public static string Text364 => GetText(EntryIndex.Item364);
    public static string Text365 => GetText(EntryIndex.Item365);
    public static string Text366 => GetText(EntryIndex.Item366);
    public static string Text367 => GetText(EntryIndex.Item367);
    public static string Text368 => GetText(EntryIndex.Item368);
    public static string Text369 => GetText(EntryIndex.Item369);
    public static string Text370 => GetText(EntryIndex.Item370);
    public static string Text371 => GetText(EntryIndex.Item371);
    public static string Text372 => GetText(EntryIndex.Item372);
    public static string Text373 => GetText(EntryIndex.Item373);
    public static string Text374 => GetText(EntryIndex.Item374);
    public static string Text375 => GetText(EntryIndex.Item375);
    /// <summary>
    /// Row 376 uses 645 for key and default. Rows 377 and 378 then share default 891, keyed by 890
    /// and 1759.
    /// </summary>
    public static string Text376 => GetText(EntryIndex.Item376);
    public static string Text377 => GetText(EntryIndex.Item377);
    public static string Text378 => GetText(EntryIndex.Item378);
    public static string Text379 => GetText(EntryIndex.Item379);
    public static string Text380 => GetText(EntryIndex.Item380);
    public static string Text381 => GetText(EntryIndex.Item381);
    public static string Text382 => GetText(EntryIndex.Item382);
    /// <summary>
    /// Row 383 uses 714 for both key and default. Row 384 keys on 1760 with default 799, and row
    /// 386 keys on 715 with default 800.
    /// </summary>
    public static string Text383 => GetText(EntryIndex.Item383);
    public static string Text384 => GetText(EntryIndex.Item384);
    public static string Text385 => GetText(EntryIndex.Item385);
    public static string Text386 => GetText(EntryIndex.Item386);
    public static string Text387 => GetText(EntryIndex.Item387);
    /// <summary>
    /// Row 388 passes 388 to StringLookup.Get for both key and default. GetText finds it by the
    /// enum value 388, and the equal lookup argument plays no part in that.
    /// </summary>
    public static string Text388 => GetText(EntryIndex.Item388);
    public static string Text389 => GetText(EntryIndex.Item389);
    public static string Text390 => GetText(EntryIndex.Item390);
    public static string Text391 => GetText(EntryIndex.Item391);
    public static string Text392 => GetText(EntryIndex.Item392);
    public static string Text393 => GetText(EntryIndex.Item393);
    public static string Text394 => GetText(EntryIndex.Item394);
    public static string Text395 => GetText(EntryIndex.Item395);
    public static string Text396 => GetText(EntryIndex.Item396);
    /// <summary>
    /// Row 397 uses 53 for both key and default. It sits between row 396 (1765 and 808) and row 398
    /// (1766 and 809).
    /// </summary>
    public static string Text397 => GetText(EntryIndex.Item397);
    public static string Text398 => GetText(EntryIndex.Item398);
    public static string Text399 => GetText(EntryIndex.Item399);
    public static string Text400 => GetText(EntryIndex.Item400);
    public static string Text401 => GetText(EntryIndex.Item401);
    public static string Text402 => GetText(EntryIndex.Item402);
    public static string Text403 => GetText(EntryIndex.Item403);
    public static string Text404 => GetText(EntryIndex.Item404);
    /// <summary>
    /// Row 405 pairs 601 with 602. Rows 407 and 408 use 597 and 596 for key and default alike.
    /// </summary>
    public static string Text405 => GetText(EntryIndex.Item405);
    public static string Text406 => GetText(EntryIndex.Item406);
    public static string Text407 => GetText(EntryIndex.Item407);
    public static string Text408 => GetText(EntryIndex.Item408);
    public static string Text409 => GetText(EntryIndex.Item409);
    public static string Text410 => GetText(EntryIndex.Item410);
    public static string Text411 => GetText(EntryIndex.Item411);
    public static string Text412 => GetText(EntryIndex.Item412);
    public static string Text413 => GetText(EntryIndex.Item413);
    public static string Text414 => GetText(EntryIndex.Item414);
    public static string Text415 => GetText(EntryIndex.Item415);
    public static string Text416 => GetText(EntryIndex.Item416);
    public static string Text417 => GetText(EntryIndex.Item417);
    /// <summary>
    /// Rows 418 and 419 use 1048 and 1049 for both key and default, and row 420 pairs 1050 with
    /// 1051.
    /// </summary>
    public static string Text418 => GetText(EntryIndex.Item418);
    public static string Text419 => GetText(EntryIndex.Item419);
    public static string Text420 => GetText(EntryIndex.Item420);
    public static string Text421 => GetText(EntryIndex.Item421);
    public static string Text422 => GetText(EntryIndex.Item422);
    public static string Text423 => GetText(EntryIndex.Item423);
    /// <summary>
    /// Row 424 keys on 205 and defaults to 1224. It sits between row 423 (1213 and 1214) and row
    /// 425 (1770 and 1771).
    /// </summary>
    public static string Text424 => GetText(EntryIndex.Item424);
    public static string Text425 => GetText(EntryIndex.Item425);
    public static string Text426 => GetText(EntryIndex.Item426);
    public static string Text427 => GetText(EntryIndex.Item427);
    public static string Text428 => GetText(EntryIndex.Item428);
    public static string Text429 => GetText(EntryIndex.Item429);
    public static string Text430 => GetText(EntryIndex.Item430);
    public static string Text431 => GetText(EntryIndex.Item431);
    public static string Text432 => GetText(EntryIndex.Item432);
    public static string Text433 => GetText(EntryIndex.Item433);
    public static string Text434 => GetText(EntryIndex.Item434);
    public static string Text435 => GetText(EntryIndex.Item435);
    public static string Text436 => GetText(EntryIndex.Item436);
    public static string Text437 => GetText(EntryIndex.Item437);
    public static string Text438 => GetText(EntryIndex.Item438);
    public static string Text439 => GetText(EntryIndex.Item439);
    public static string Text440 => GetText(EntryIndex.Item440);
    public static string Text441 => GetText(EntryIndex.Item441);
    public static string Text442 => GetText(EntryIndex.Item442);
    /// <summary>
    /// Row 443 keys on 1253 with default 1783, and row 444 keys on 1251 with default 1784. The
    /// defaults are consecutive, while the keys run in reverse order.
    /// </summary>
    public static string Text443 => GetText(EntryIndex.Item443);
    public static string Text444 => GetText(EntryIndex.Item444);
    public static string Text445 => GetText(EntryIndex.Item445);
    public static string Text446 => GetText(EntryIndex.Item446);
    public static string Text447 => GetText(EntryIndex.Item447);
    public static string Text448 => GetText(EntryIndex.Item448);
    public static string Text449 => GetText(EntryIndex.Item449);
    public static string Text450 => GetText(EntryIndex.Item450);
    /// <summary>
    /// Row 451 uses 1261 for both key and default. Its neighbours pair 1259 with 1260 and 1209 with
    /// 1210.
    /// </summary>
    public static string Text451 => GetText(EntryIndex.Item451);
    public static string Text452 => GetText(EntryIndex.Item452);
    public static string Text453 => GetText(EntryIndex.Item453);
    public static string Text454 => GetText(EntryIndex.Item454);
    public static string Text455 => GetText(EntryIndex.Item455);
    public static string Text456 => GetText(EntryIndex.Item456);
    public static string Text457 => GetText(EntryIndex.Item457);
    public static string Text458 => GetText(EntryIndex.Item458);
    /// <summary>
    /// Rows 459, 460 and 461 build their keys from 212, 213 and 214 and their defaults from 1230,
    /// 1231 and 1232.
    /// </summary>
    public static string Text459 => GetText(EntryIndex.Item459);
    public static string Text460 => GetText(EntryIndex.Item460);
    public static string Text461 => GetText(EntryIndex.Item461);
    public static string Text462 => GetText(EntryIndex.Item462);
    public static string Text463 => GetText(EntryIndex.Item463);
    public static string Text464 => GetText(EntryIndex.Item464);
    public static string Text465 => GetText(EntryIndex.Item465);
    public static string Text466 => GetText(EntryIndex.Item466);
    public static string Text467 => GetText(EntryIndex.Item467);
    /// <summary>
    /// Row 468 uses 670 for both key and default. Rows 469 and 470 pair 657 with 658 and 663 with
    /// 664.
    /// </summary>
    public static string Text468 => GetText(EntryIndex.Item468);
    public static string Text469 => GetText(EntryIndex.Item469);
    public static string Text470 => GetText(EntryIndex.Item470);
    public static string Text471 => GetText(EntryIndex.Item471);
    public static string Text472 => GetText(EntryIndex.Item472);
    public static string Text473 => GetText(EntryIndex.Item473);
    public static string Text474 => GetText(EntryIndex.Item474);
    public static string Text475 => GetText(EntryIndex.Item475);
    /// <summary>
    /// Rows 476 and 477 pair keys 620 and 621 with defaults 630 and 631. Row 478 uses 622 for both
    /// key and default.
    /// </summary>
    public static string Text476 => GetText(EntryIndex.Item476);
    public static string Text477 => GetText(EntryIndex.Item477);
    public static string Text478 => GetText(EntryIndex.Item478);
    public static string Text479 => GetText(EntryIndex.Item479);
    /// <summary>
    /// Row 480 keys on 643 and defaults to 1799, and row 482 uses 642 for both.
    /// </summary>
    public static string Text480 => GetText(EntryIndex.Item480);
    public static string Text481 => GetText(EntryIndex.Item481);
    public static string Text482 => GetText(EntryIndex.Item482);
    public static string Text483 => GetText(EntryIndex.Item483);
    public static string Text484 => GetText(EntryIndex.Item484);
    public static string Text485 => GetText(EntryIndex.Item485);
    /// <summary>
    /// Row 486 uses 698 for both key and default. Rows 487 and 488 pair 701 with 702 and 699 with
    /// 700.
    /// </summary>
    public static string Text486 => GetText(EntryIndex.Item486);
    public static string Text487 => GetText(EntryIndex.Item487);
    public static string Text488 => GetText(EntryIndex.Item488);
    public static string Text489 => GetText(EntryIndex.Item489);
    public static string Text490 => GetText(EntryIndex.Item490);
    public static string Text491 => GetText(EntryIndex.Item491);
    public static string Text492 => GetText(EntryIndex.Item492);
    /// <summary>
    /// Rows 493 and 494 use 1286 and 387 for both key and default. Row 492 next to them pairs 1282
    /// with 1283.
    /// </summary>
    public static string Text493 => GetText(EntryIndex.Item493);
    public static string Text494 => GetText(EntryIndex.Item494);
    public static string Text495 => GetText(EntryIndex.Item495);
    public static string Text496 => GetText(EntryIndex.Item496);
    /// <summary>
    /// Row 497 keys on 1800 with default 576. Rows 496 and 498 pair 574 with 575 and 570 with 571.
    /// </summary>
    public static string Text497 => GetText(EntryIndex.Item497);
    public static string Text498 => GetText(EntryIndex.Item498);
    public static string Text499 => GetText(EntryIndex.Item499);
    public static string Text500 => GetText(EntryIndex.Item500);
    /// <summary>
    /// Row 501 uses 581 for both key and default, and row 502 pairs 551 with 552.
    /// </summary>
    public static string Text501 => GetText(EntryIndex.Item501);
    public static string Text502 => GetText(EntryIndex.Item502);
    public static string Text503 => GetText(EntryIndex.Item503);
    /// <summary>
    /// Item504 converts to 504, the last index of the 505-row array, so this is the highest slot
    /// GetText reads. Row 504 pairs 1801 with 1802; it is the last row ApplyOverrides asks about
    /// and the last one CopyTo exports.
    /// </summary>
    public static string Text504 => GetText(EntryIndex.Item504);

    #endregion

    #region Implementation

    /// <summary>
    /// Each member's numeric value is its position in s_entries, so ItemN reads the N-th entry
    /// of the array. Inserting, removing or reordering members here or in the array shifts every
    /// later text onto the wrong entry unless both change together.
    /// </summary>
    private enum EntryIndex
    {
        /// <summary>
        /// The members have no explicit values, so they run from 0 to 504 in declaration order. The
        /// array therefore needs at least 505 entries, or a property past its end throws
        /// IndexOutOfRangeException.
        /// </summary>
        Item0, Item1, Item2, Item3, Item4, Item5, Item6, Item7, Item8, Item9,
        /// <summary>
        /// (int)EntryIndex.Item17 on this row of members is 17, so Text17 reads s_entries[17]. The
        /// value comes purely from declaration position, which is why these members must stay in
        /// numeric order.
        /// </summary>
        Item10, Item11, Item12, Item13, Item14, Item15, Item16, Item17, Item18, Item19,
        /// <summary>
        /// Item25 is 25, and row 25 is built from StringLookup.Get(1268) for both key and default.
        /// Text25 therefore starts out as that lookup's result.
        /// </summary>
        Item20, Item21, Item22, Item23, Item24, Item25, Item26, Item27, Item28, Item29,
        Item30, Item31, Item32, Item33, Item34, Item35, Item36, Item37, Item38, Item39,
        Item40, Item41, Item42, Item43, Item44, Item45, Item46, Item47, Item48, Item49,
        Item50, Item51, Item52, Item53, Item54, Item55, Item56, Item57, Item58, Item59,
        /// <summary>
        /// EntryIndex and GetText are both private. Code outside Resources reaches rows only
        /// through the TextN properties, ApplyOverrides and CopyTo, and cannot hand GetText an
        /// arbitrary number.
        /// </summary>
        Item60, Item61, Item62, Item63, Item64, Item65, Item66, Item67, Item68, Item69,
        Item70, Item71, Item72, Item73, Item74, Item75, Item76, Item77, Item78, Item79,
        Item80, Item81, Item82, Item83, Item84, Item85, Item86, Item87, Item88, Item89,
        Item90, Item91, Item92, Item93, Item94, Item95, Item96, Item97, Item98, Item99,
        /// <summary>
        /// EntryIndex declares no base type, so its underlying type is int. The cast in GetText
        /// turns Item104 into 104 with no range check.
        /// </summary>
        Item100, Item101, Item102, Item103, Item104, Item105, Item106, Item107, Item108, Item109,
        Item110, Item111, Item112, Item113, Item114, Item115, Item116, Item117, Item118, Item119,
        Item120, Item121, Item122, Item123, Item124, Item125, Item126, Item127, Item128, Item129,
        Item130, Item131, Item132, Item133, Item134, Item135, Item136, Item137, Item138, Item139,
        Item140, Item141, Item142, Item143, Item144, Item145, Item146, Item147, Item148, Item149,
        Item150, Item151, Item152, Item153, Item154, Item155, Item156, Item157, Item158, Item159,
        Item160, Item161, Item162, Item163, Item164, Item165, Item166, Item167, Item168, Item169,
        Item170, Item171, Item172, Item173, Item174, Item175, Item176, Item177, Item178, Item179,
        Item180, Item181, Item182, Item183, Item184, Item185, Item186, Item187, Item188, Item189,
        Item190, Item191, Item192, Item193, Item194, Item195, Item196, Item197, Item198, Item199,
        /// <summary>
        /// Item200 to Item209 map to rows 200 to 209. Rows 200 and 201 are the two in that span
        /// whose arguments fall outside the run starting at 1627 that follows them.
        /// </summary>
        Item200, Item201, Item202, Item203, Item204, Item205, Item206, Item207, Item208, Item209,
        Item210, Item211, Item212, Item213, Item214, Item215, Item216, Item217, Item218, Item219,
        Item220, Item221, Item222, Item223, Item224, Item225, Item226, Item227, Item228, Item229,
        Item230, Item231, Item232, Item233, Item234, Item235, Item236, Item237, Item238, Item239,
        Item240, Item241, Item242, Item243, Item244, Item245, Item246, Item247, Item248, Item249,
        /// <summary>
        /// Item251 and Item252 both lead to rows whose default argument is 1014, but to two
        /// separate slots. An override stored through one index leaves the other row's _value
        /// untouched.
        /// </summary>
        Item250, Item251, Item252, Item253, Item254, Item255, Item256, Item257, Item258, Item259,
        Item260, Item261, Item262, Item263, Item264, Item265, Item266, Item267, Item268, Item269,
        Item270, Item271, Item272, Item273, Item274, Item275, Item276, Item277, Item278, Item279,
        Item280, Item281, Item282, Item283, Item284, Item285, Item286, Item287, Item288, Item289,
        Item290, Item291, Item292, Item293, Item294, Item295, Item296, Item297, Item298, Item299,
        Item300, Item301, Item302, Item303, Item304, Item305, Item306, Item307, Item308, Item309,
        Item310, Item311, Item312, Item313, Item314, Item315, Item316, Item317, Item318, Item319,
        Item320, Item321, Item322, Item323, Item324, Item325, Item326, Item327, Item328, Item329,
        Item330, Item331, Item332, Item333, Item334, Item335, Item336, Item337, Item338, Item339,
        Item340, Item341, Item342, Item343, Item344, Item345, Item346, Item347, Item348, Item349,
        Item350, Item351, Item352, Item353, Item354, Item355, Item356, Item357, Item358, Item359,
        Item360, Item361, Item362, Item363, Item364, Item365, Item366, Item367, Item368, Item369,
        Item370, Item371, Item372, Item373, Item374, Item375, Item376, Item377, Item378, Item379,
        Item380, Item381, Item382, Item383, Item384, Item385, Item386, Item387, Item388, Item389,
        Item390, Item391, Item392, Item393, Item394, Item395, Item396, Item397, Item398, Item399,
        /// <summary>
        /// Among Items 400 to 409, the rows whose key and default share one argument are rows 407
        /// and 408, with 597 and 596.
        /// </summary>
        Item400, Item401, Item402, Item403, Item404, Item405, Item406, Item407, Item408, Item409,
        Item410, Item411, Item412, Item413, Item414, Item415, Item416, Item417, Item418, Item419,
        Item420, Item421, Item422, Item423, Item424, Item425, Item426, Item427, Item428, Item429,
        Item430, Item431, Item432, Item433, Item434, Item435, Item436, Item437, Item438, Item439,
        Item440, Item441, Item442, Item443, Item444, Item445, Item446, Item447, Item448, Item449,
        Item450, Item451, Item452, Item453, Item454, Item455, Item456, Item457, Item458, Item459,
        Item460, Item461, Item462, Item463, Item464, Item465, Item466, Item467, Item468, Item469,
        Item470, Item471, Item472, Item473, Item474, Item475, Item476, Item477, Item478, Item479,
        Item480, Item481, Item482, Item483, Item484, Item485, Item486, Item487, Item488, Item489,
        Item490, Item491, Item492, Item493, Item494, Item495, Item496, Item497, Item498, Item499,
        /// <summary>
        /// Item500 to Item504 close the enum at 504, which matches the 505 rows of s_entries
        /// exactly. Every array row has a property, and every property has a row.
        /// </summary>
        Item500, Item501, Item502, Item503, Item504
    }

    /// <summary>
    /// Maps an EntryIndex straight to an array slot with no bounds or key check. It returns the
    /// override if one is set, and otherwise the default given when the entry was built.
    /// </summary>
    private static string GetText(EntryIndex index)
    {
        // The Value getter falls back to the default only when the stored value is null. An entry
        // built with a non-null default therefore never reads as null.
        return s_entries[(int)index].Value;
    }

    /// <summary>
    /// Replaces texts with translations. valueReader is called once for every entry, in array
    /// order, with the dictionary and that entry's key. What it does with a missing key is up to
    /// the caller's delegate. A null or empty result leaves the entry as it was, so this can
    /// replace text but never blank it out.
    /// </summary>
    public static void ApplyOverrides(Dictionary<string, string> values, System.Func<Dictionary<string, string>, string, string> valueReader)
    {
        // The loop indexes the array instead of using foreach. Entry is a struct, and a foreach
        // variable is a read-only copy, so assigning to it would not reach the stored element.
        // Indexing assigns to the element in place.
        for (var i = 0; i < s_entries.Length; ++i)
        {
            // Entries that share a key each get their own call. With the same dictionary and
            // delegate, they end up with the same override.
            var value = valueReader(values, s_entries[i].Key);
            // Skipping empty results also means a second call does not undo an earlier override.
            // Keys the new source leaves out keep the text from the previous call, not the
            // default.
            if (!string.IsNullOrEmpty(value))
            {
                // Only the current value changes. The default captured in the constructor stays as
                // it was.
                s_entries[i].Value = value;
            }            
        }
    }

    /// <summary>
    /// Exports every entry as a key and current-value pair, in array order and including
    /// duplicates. Overrides appear in place of defaults where they were applied.
    /// </summary>
    public static void CopyTo(IStringSink sink)
    {
        // foreach copies each struct here. That is enough because the loop only reads the entries.
        foreach (var entry in s_entries)
        {
            // The sink receives 505 Add calls, row 0 first and row 504 last, each with the value
            // current when that row was copied. A null sink throws NullReferenceException on the
            // first call. If Add throws, the loop stops, and the rows before it have already been
            // passed on.
            sink.Add(entry.Key, entry.Value);
        }
    }

    /// <summary>
    /// A key with its default text and its current text. Because it is a struct held in an array,
    /// changes only stick when they are made through the array element itself, as ApplyOverrides
    /// does.
    /// </summary>
    private struct Entry
    {
        /// <summary>
        /// Key is readonly, so it cannot change after the constructor. ApplyOverrides reads it to
        /// ask valueReader for a text, and CopyTo exports it, so overrides swap texts but never
        /// rename rows.
        /// </summary>
        public readonly string Key;
        /// <summary>
        /// Holds the current text and is the one field the Value setter writes. ApplyOverrides
        /// changes a row by replacing this reference inside the array element itself.
        /// </summary>
        private string _value;
        /// <summary>
        /// Being readonly, this cannot be reassigned after the constructor, so DefaultValue keeps
        /// returning the constructor argument however many overrides are stored.
        /// </summary>
        private readonly string _defaultValue;
        /// <summary>
        /// The current value starts equal to the default, so before any override Value and
        /// DefaultValue return the same string.
        /// </summary>
        public Entry(string key, string value)
        {
            // The key is stored as passed, with no null or empty check. Row 7 stores the literal
            // B, and the other rows store whatever StringLookup.Get returned for their key
            // argument.
            Key = key;
            // _value and _defaultValue receive the same reference here. For row 0 that reference
            // is the empty literal. The getter returns it as is because it is not null, so Text0
            // stays empty until a non-empty override is stored.
            _value = value;
            // Kept separately so the default survives when Value is reassigned.
            _defaultValue = value;
        }

        /// <summary>
        /// A readonly member, so it can be read through readonly copies without the compiler making
        /// a defensive copy.
        /// </summary>
        public readonly string DefaultValue => _defaultValue;

        /// <summary>
        /// Setting null brings back the default through the getter's fallback. Setting an empty
        /// string does not: it is stored and returned as is.
        /// </summary>
        public string Value
        {
            // Worked case: once ApplyOverrides stores X, _value is X and this returns X. If _value
            // were set back to null, the ?? operator would return _defaultValue, the constructor
            // argument.
            get => _value ?? DefaultValue;
            // Stores any string, null and empty included, without checks. The non-empty rule lives
            // in ApplyOverrides, so code that assigns Value directly is not held to it.
            set => _value = value;
        }

        /// <summary>
        /// Used for debugging display. It reports the current value, which may be an override, not
        /// the default.
        /// </summary>
        public override string ToString()
        {
            // C# string concatenation treats a null operand as empty, so this does not throw when
            // Key or Value is null. For row 7 before any override it yields Key: B, Value: B.
            return "Key: " + Key + ", Value: " + Value;
        }
    }

    /// <summary>
    /// Built once in the static initializer. Each row is a key and its default, and row N backs
    /// TextN through EntryIndex.ItemN, so a new row has to go in the same position as its enum
    /// member. Several rows share a default, and some use their key as their default. The
    /// 'readonly' here fixes only the array reference, not its elements, which ApplyOverrides
    /// changes in place.
    /// </summary>
    private static readonly Entry[] s_entries = new []
    {
        new Entry(StringLookup.Get(512), ""),
        new Entry(StringLookup.Get(501), StringLookup.Get(501)),
        new Entry(StringLookup.Get(1300), StringLookup.Get(1301)),
        new Entry(StringLookup.Get(553), StringLookup.Get(554)),
        new Entry(StringLookup.Get(580), StringLookup.Get(593)),
        new Entry(StringLookup.Get(246), StringLookup.Get(246)),
        new Entry(StringLookup.Get(247), StringLookup.Get(247)),
        new Entry("B", "B"),
        new Entry(StringLookup.Get(883), StringLookup.Get(883)),
        new Entry(StringLookup.Get(884), StringLookup.Get(884)),
        new Entry(StringLookup.Get(885), StringLookup.Get(885)),
        new Entry(StringLookup.Get(1302), StringLookup.Get(1302)),
        new Entry(StringLookup.Get(1303), StringLookup.Get(1303)),
        new Entry(StringLookup.Get(720), StringLookup.Get(720)),
        new Entry(StringLookup.Get(1304), StringLookup.Get(1305)),
        new Entry(StringLookup.Get(1306), StringLookup.Get(1307)),
        new Entry(StringLookup.Get(1308), StringLookup.Get(1309)),
        new Entry(StringLookup.Get(1310), StringLookup.Get(1311)),
        new Entry(StringLookup.Get(1312), StringLookup.Get(1313)),
        new Entry(StringLookup.Get(1314), StringLookup.Get(1314)),
        new Entry(StringLookup.Get(1315), StringLookup.Get(1316)),
        new Entry(StringLookup.Get(1317), StringLookup.Get(1318)),
        new Entry(StringLookup.Get(1319), StringLookup.Get(1320)),
        new Entry(StringLookup.Get(1321), StringLookup.Get(1322)),
        new Entry(StringLookup.Get(1323), StringLookup.Get(1323)),
        new Entry(StringLookup.Get(1268), StringLookup.Get(1268)),
        new Entry(StringLookup.Get(1324), StringLookup.Get(1325)),
        new Entry(StringLookup.Get(1326), StringLookup.Get(1327)),
        new Entry(StringLookup.Get(1328), StringLookup.Get(1329)),
        new Entry(StringLookup.Get(1330), StringLookup.Get(1331)),
        new Entry(StringLookup.Get(1332), StringLookup.Get(1333)),
        new Entry(StringLookup.Get(1334), StringLookup.Get(1335)),
        new Entry(StringLookup.Get(1336), StringLookup.Get(1337)),
        new Entry(StringLookup.Get(1338), StringLookup.Get(1339)),
        new Entry(StringLookup.Get(1340), StringLookup.Get(1341)),
        new Entry(StringLookup.Get(1342), StringLookup.Get(1343)),
        new Entry(StringLookup.Get(1344), StringLookup.Get(1345)),
        new Entry(StringLookup.Get(1346), StringLookup.Get(1347)),
        new Entry(StringLookup.Get(1348), StringLookup.Get(1349)),
        new Entry(StringLookup.Get(1350), StringLookup.Get(1351)),
        new Entry(StringLookup.Get(1352), StringLookup.Get(1353)),
        new Entry(StringLookup.Get(1354), StringLookup.Get(1355)),
        new Entry(StringLookup.Get(1356), StringLookup.Get(1357)),
        new Entry(StringLookup.Get(1358), StringLookup.Get(1359)),
        new Entry(StringLookup.Get(1360), StringLookup.Get(1361)),
        new Entry(StringLookup.Get(1362), StringLookup.Get(1363)),
        new Entry(StringLookup.Get(1364), StringLookup.Get(1365)),
        new Entry(StringLookup.Get(1366), StringLookup.Get(1367)),
        new Entry(StringLookup.Get(1368), StringLookup.Get(1369)),
        new Entry(StringLookup.Get(1370), StringLookup.Get(1371)),
        new Entry(StringLookup.Get(1372), StringLookup.Get(1373)),
        new Entry(StringLookup.Get(1374), StringLookup.Get(1375)),
        new Entry(StringLookup.Get(1376), StringLookup.Get(1377)),
        new Entry(StringLookup.Get(1378), StringLookup.Get(1379)),
        new Entry(StringLookup.Get(1380), StringLookup.Get(1381)),
        new Entry(StringLookup.Get(1382), StringLookup.Get(1383)),
        new Entry(StringLookup.Get(1384), StringLookup.Get(1385)),
        new Entry(StringLookup.Get(1386), StringLookup.Get(1387)),
        new Entry(StringLookup.Get(1388), StringLookup.Get(1389)),
        new Entry(StringLookup.Get(1390), StringLookup.Get(1391)),
        new Entry(StringLookup.Get(1392), StringLookup.Get(1393)),
        new Entry(StringLookup.Get(903), StringLookup.Get(1394)),
        new Entry(StringLookup.Get(1395), StringLookup.Get(1394)),
        new Entry(StringLookup.Get(1396), StringLookup.Get(1397)),
        new Entry(StringLookup.Get(1398), StringLookup.Get(1399)),
        new Entry(StringLookup.Get(1400), StringLookup.Get(1401)),
        new Entry(StringLookup.Get(1402), StringLookup.Get(1403)),
        new Entry(StringLookup.Get(1404), StringLookup.Get(1405)),
        new Entry(StringLookup.Get(1406), StringLookup.Get(1406)),
        new Entry(StringLookup.Get(1407), StringLookup.Get(1408)),
        new Entry(StringLookup.Get(1409), StringLookup.Get(1410)),
        new Entry(StringLookup.Get(225), StringLookup.Get(1411)),
        new Entry(StringLookup.Get(1412), StringLookup.Get(1413)),
        new Entry(StringLookup.Get(1414), StringLookup.Get(1415)),
        new Entry(StringLookup.Get(1416), StringLookup.Get(1416)),
        new Entry(StringLookup.Get(1417), StringLookup.Get(1417)),
        new Entry(StringLookup.Get(1418), StringLookup.Get(1419)),
        new Entry(StringLookup.Get(1420), StringLookup.Get(1421)),
        new Entry(StringLookup.Get(1422), StringLookup.Get(1423)),
        new Entry(StringLookup.Get(1424), StringLookup.Get(1425)),
        new Entry(StringLookup.Get(1426), StringLookup.Get(1427)),
        new Entry(StringLookup.Get(1428), StringLookup.Get(1429)),
        new Entry(StringLookup.Get(1430), StringLookup.Get(1431)),
        new Entry(StringLookup.Get(1432), StringLookup.Get(1433)),
        new Entry(StringLookup.Get(545), StringLookup.Get(546)),
        new Entry(StringLookup.Get(547), StringLookup.Get(547)),
        new Entry(StringLookup.Get(1434), StringLookup.Get(1435)),
        new Entry(StringLookup.Get(1436), StringLookup.Get(1437)),
        new Entry(StringLookup.Get(1438), StringLookup.Get(1439)),
        new Entry(StringLookup.Get(1440), StringLookup.Get(1441)),
        new Entry(StringLookup.Get(1442), StringLookup.Get(1443)),
        new Entry(StringLookup.Get(1444), StringLookup.Get(1445)),
        new Entry(StringLookup.Get(1446), StringLookup.Get(1447)),
        new Entry(StringLookup.Get(1448), StringLookup.Get(1448)),
        new Entry(StringLookup.Get(1449), StringLookup.Get(1449)),
        new Entry(StringLookup.Get(1450), StringLookup.Get(1450)),
        new Entry(StringLookup.Get(202), StringLookup.Get(202)),
        new Entry(StringLookup.Get(1451), StringLookup.Get(1452)),
        new Entry(StringLookup.Get(1453), StringLookup.Get(1454)),
        new Entry(StringLookup.Get(1455), StringLookup.Get(1456)),
        new Entry(StringLookup.Get(1457), StringLookup.Get(1458)),
        new Entry(StringLookup.Get(1459), StringLookup.Get(1460)),
        new Entry(StringLookup.Get(1461), StringLookup.Get(1462)),
        new Entry(StringLookup.Get(1463), StringLookup.Get(1464)),
        new Entry(StringLookup.Get(1465), StringLookup.Get(1466)),
        new Entry(StringLookup.Get(1467), StringLookup.Get(1468)),
        new Entry(StringLookup.Get(1469), StringLookup.Get(1470)),
        new Entry(StringLookup.Get(1061), StringLookup.Get(1471)),
        new Entry(StringLookup.Get(1472), StringLookup.Get(1473)),
        new Entry(StringLookup.Get(1474), StringLookup.Get(1475)),
        new Entry(StringLookup.Get(1476), StringLookup.Get(1477)),
        new Entry(StringLookup.Get(1478), StringLookup.Get(1479)),
        new Entry(StringLookup.Get(1480), StringLookup.Get(1481)),
        new Entry(StringLookup.Get(1482), StringLookup.Get(1483)),
        new Entry(StringLookup.Get(1484), StringLookup.Get(1485)),
        new Entry(StringLookup.Get(1486), StringLookup.Get(1487)),
        new Entry(StringLookup.Get(1488), StringLookup.Get(1489)),
        new Entry(StringLookup.Get(1490), StringLookup.Get(1491)),
        new Entry(StringLookup.Get(1492), StringLookup.Get(1493)),
        new Entry(StringLookup.Get(1494), StringLookup.Get(1495)),
        new Entry(StringLookup.Get(1496), StringLookup.Get(1497)),
        new Entry(StringLookup.Get(1498), StringLookup.Get(1499)),
        new Entry(StringLookup.Get(1500), StringLookup.Get(1501)),
        new Entry(StringLookup.Get(1502), StringLookup.Get(1503)),
        new Entry(StringLookup.Get(711), StringLookup.Get(712)),
        new Entry(StringLookup.Get(696), StringLookup.Get(696)),
        new Entry(StringLookup.Get(695), StringLookup.Get(695)),
        new Entry(StringLookup.Get(1504), StringLookup.Get(1504)),
        new Entry(StringLookup.Get(1505), StringLookup.Get(1505)),
        new Entry(StringLookup.Get(1506), StringLookup.Get(1506)),
        new Entry(StringLookup.Get(1507), StringLookup.Get(1507)),
        new Entry(StringLookup.Get(1508), StringLookup.Get(1508)),
        new Entry(StringLookup.Get(1509), StringLookup.Get(1509)),
        new Entry(StringLookup.Get(1510), StringLookup.Get(1510)),
        new Entry(StringLookup.Get(1511), StringLookup.Get(1511)),
        new Entry(StringLookup.Get(1512), StringLookup.Get(1512)),
        new Entry(StringLookup.Get(1513), StringLookup.Get(1513)),
        new Entry(StringLookup.Get(1514), StringLookup.Get(1514)),
        new Entry(StringLookup.Get(1515), StringLookup.Get(1516)),
        new Entry(StringLookup.Get(1517), StringLookup.Get(1518)),
        new Entry(StringLookup.Get(1519), StringLookup.Get(1520)),
        new Entry(StringLookup.Get(1521), StringLookup.Get(1521)),
        new Entry(StringLookup.Get(1522), StringLookup.Get(1522)),
        new Entry(StringLookup.Get(1523), StringLookup.Get(1523)),
        new Entry(StringLookup.Get(1524), StringLookup.Get(1524)),
        new Entry(StringLookup.Get(1525), StringLookup.Get(1526)),
        new Entry(StringLookup.Get(1527), StringLookup.Get(1528)),
        new Entry(StringLookup.Get(1529), StringLookup.Get(1530)),
        new Entry(StringLookup.Get(1531), StringLookup.Get(1532)),
        new Entry(StringLookup.Get(1533), StringLookup.Get(1534)),
        new Entry(StringLookup.Get(1535), StringLookup.Get(1536)),
        new Entry(StringLookup.Get(1537), StringLookup.Get(1538)),
        new Entry(StringLookup.Get(1539), StringLookup.Get(1540)),
        new Entry(StringLookup.Get(1541), StringLookup.Get(1542)),
        new Entry(StringLookup.Get(1543), StringLookup.Get(1543)),
        new Entry(StringLookup.Get(1544), StringLookup.Get(1544)),
        new Entry(StringLookup.Get(1545), StringLookup.Get(1546)),
        new Entry(StringLookup.Get(550), StringLookup.Get(550)),
        new Entry(StringLookup.Get(1547), StringLookup.Get(1250)),
        new Entry(StringLookup.Get(1548), StringLookup.Get(1549)),
        new Entry(StringLookup.Get(1550), StringLookup.Get(1551)),
        new Entry(StringLookup.Get(1069), StringLookup.Get(1070)),
        new Entry(StringLookup.Get(1552), StringLookup.Get(1553)),
        new Entry(StringLookup.Get(1554), StringLookup.Get(1555)),
        new Entry(StringLookup.Get(1556), StringLookup.Get(1557)),
        new Entry(StringLookup.Get(1558), StringLookup.Get(1559)),
        new Entry(StringLookup.Get(1560), StringLookup.Get(1561)),
        new Entry(StringLookup.Get(1562), StringLookup.Get(1563)),
        new Entry(StringLookup.Get(1564), StringLookup.Get(1565)),
        new Entry(StringLookup.Get(1566), StringLookup.Get(1567)),
        new Entry(StringLookup.Get(1568), StringLookup.Get(1569)),
        new Entry(StringLookup.Get(1570), StringLookup.Get(1571)),
        new Entry(StringLookup.Get(1572), StringLookup.Get(1573)),
        new Entry(StringLookup.Get(1574), StringLookup.Get(1575)),
        new Entry(StringLookup.Get(1576), StringLookup.Get(1577)),
        new Entry(StringLookup.Get(191), StringLookup.Get(1578)),
        new Entry(StringLookup.Get(1579), StringLookup.Get(1580)),
        new Entry(StringLookup.Get(1581), StringLookup.Get(1582)),
        new Entry(StringLookup.Get(1583), StringLookup.Get(1584)),
        new Entry(StringLookup.Get(1585), StringLookup.Get(1586)),
        new Entry(StringLookup.Get(1587), StringLookup.Get(1588)),
        new Entry(StringLookup.Get(1589), StringLookup.Get(1590)),
        new Entry(StringLookup.Get(1591), StringLookup.Get(1592)),
        new Entry(StringLookup.Get(1593), StringLookup.Get(1594)),
        new Entry(StringLookup.Get(1595), StringLookup.Get(1596)),
        new Entry(StringLookup.Get(1597), StringLookup.Get(1598)),
        new Entry(StringLookup.Get(1599), StringLookup.Get(1600)),
        new Entry(StringLookup.Get(1601), StringLookup.Get(1602)),
        new Entry(StringLookup.Get(1603), StringLookup.Get(1604)),
        new Entry(StringLookup.Get(1605), StringLookup.Get(1606)),
        new Entry(StringLookup.Get(1607), StringLookup.Get(1608)),
        new Entry(StringLookup.Get(1609), StringLookup.Get(1610)),
        new Entry(StringLookup.Get(1611), StringLookup.Get(1612)),
        new Entry(StringLookup.Get(1613), StringLookup.Get(1614)),
        new Entry(StringLookup.Get(1615), StringLookup.Get(1616)),
        new Entry(StringLookup.Get(1617), StringLookup.Get(1618)),
        new Entry(StringLookup.Get(1619), StringLookup.Get(1620)),
        new Entry(StringLookup.Get(1621), StringLookup.Get(1622)),
        new Entry(StringLookup.Get(1623), StringLookup.Get(1624)),
        new Entry(StringLookup.Get(1625), StringLookup.Get(1626)),
        new Entry(StringLookup.Get(1059), StringLookup.Get(1060)),
        new Entry(StringLookup.Get(390), StringLookup.Get(579)),
        new Entry(StringLookup.Get(1627), StringLookup.Get(1628)),
        new Entry(StringLookup.Get(1629), StringLookup.Get(1630)),
        new Entry(StringLookup.Get(1631), StringLookup.Get(1632)),
        new Entry(StringLookup.Get(1633), StringLookup.Get(1634)),
        new Entry(StringLookup.Get(1635), StringLookup.Get(1636)),
        new Entry(StringLookup.Get(1637), StringLookup.Get(1638)),
        new Entry(StringLookup.Get(1639), StringLookup.Get(1640)),
        new Entry(StringLookup.Get(1641), StringLookup.Get(1642)),
        new Entry(StringLookup.Get(1643), StringLookup.Get(1644)),
        new Entry(StringLookup.Get(1645), StringLookup.Get(1646)),
        new Entry(StringLookup.Get(1647), StringLookup.Get(1648)),
        new Entry(StringLookup.Get(1034), StringLookup.Get(1035)),
        new Entry(StringLookup.Get(1649), StringLookup.Get(1650)),
        new Entry(StringLookup.Get(1651), StringLookup.Get(1652)),
        new Entry(StringLookup.Get(1653), StringLookup.Get(1449)),
        new Entry(StringLookup.Get(1654), StringLookup.Get(1655)),
        new Entry(StringLookup.Get(1656), StringLookup.Get(1657)),
        new Entry(StringLookup.Get(1658), StringLookup.Get(1659)),
        new Entry(StringLookup.Get(1660), StringLookup.Get(1661)),
        new Entry(StringLookup.Get(1662), StringLookup.Get(1663)),
        new Entry(StringLookup.Get(1664), StringLookup.Get(1665)),
        new Entry(StringLookup.Get(1666), StringLookup.Get(1667)),
        new Entry(StringLookup.Get(1668), StringLookup.Get(1669)),
        new Entry(StringLookup.Get(1670), StringLookup.Get(1671)),
        new Entry(StringLookup.Get(1672), StringLookup.Get(1673)),
        new Entry(StringLookup.Get(1674), StringLookup.Get(1675)),
        new Entry(StringLookup.Get(914), StringLookup.Get(914)),
        new Entry(StringLookup.Get(1676), StringLookup.Get(914)),
        new Entry(StringLookup.Get(1138), StringLookup.Get(1139)),
        new Entry(StringLookup.Get(1141), StringLookup.Get(1142)),
        new Entry(StringLookup.Get(1145), StringLookup.Get(1146)),
        new Entry(StringLookup.Get(1677), StringLookup.Get(1678)),
        new Entry(StringLookup.Get(397), StringLookup.Get(1679)),
        new Entry(StringLookup.Get(1124), StringLookup.Get(1680)),
        new Entry(StringLookup.Get(688), StringLookup.Get(688)),
        new Entry(StringLookup.Get(1681), StringLookup.Get(1682)),
        new Entry(StringLookup.Get(689), StringLookup.Get(1683)),
        new Entry(StringLookup.Get(1684), StringLookup.Get(1685)),
        new Entry(StringLookup.Get(697), StringLookup.Get(697)),
        new Entry(StringLookup.Get(1686), StringLookup.Get(1687)),
        new Entry(StringLookup.Get(1688), StringLookup.Get(1689)),
        new Entry(StringLookup.Get(1690), StringLookup.Get(1691)),
        new Entry(StringLookup.Get(1692), StringLookup.Get(1693)),
        new Entry(StringLookup.Get(42), StringLookup.Get(42)),
        new Entry(StringLookup.Get(1694), StringLookup.Get(42)),
        new Entry(StringLookup.Get(916), StringLookup.Get(917)),
        new Entry(StringLookup.Get(918), StringLookup.Get(919)),
        new Entry(StringLookup.Get(232), StringLookup.Get(923)),
        new Entry(StringLookup.Get(924), StringLookup.Get(924)),
        new Entry(StringLookup.Get(1014), StringLookup.Get(1014)),
        new Entry(StringLookup.Get(1695), StringLookup.Get(1014)),
        new Entry(StringLookup.Get(1015), StringLookup.Get(1016)),
        new Entry(StringLookup.Get(1696), StringLookup.Get(1017)),
        new Entry(StringLookup.Get(1019), StringLookup.Get(1020)),
        new Entry(StringLookup.Get(1023), StringLookup.Get(1024)),
        new Entry(StringLookup.Get(1025), StringLookup.Get(1026)),
        new Entry(StringLookup.Get(1027), StringLookup.Get(1028)),
        new Entry(StringLookup.Get(1697), StringLookup.Get(1028)),
        new Entry(StringLookup.Get(99), StringLookup.Get(99)),
        new Entry(StringLookup.Get(1698), StringLookup.Get(99)),
        new Entry(StringLookup.Get(1699), StringLookup.Get(1700)),
        new Entry(StringLookup.Get(1000), StringLookup.Get(1001)),
        new Entry(StringLookup.Get(1002), StringLookup.Get(1003)),
        new Entry(StringLookup.Get(1004), StringLookup.Get(1005)),
        new Entry(StringLookup.Get(1006), StringLookup.Get(1007)),
        new Entry(StringLookup.Get(183), StringLookup.Get(1008)),
        new Entry(StringLookup.Get(1701), StringLookup.Get(1702)),
        new Entry(StringLookup.Get(1010), StringLookup.Get(1011)),
        new Entry(StringLookup.Get(1703), StringLookup.Get(1704)),
        new Entry(StringLookup.Get(1012), StringLookup.Get(1013)),
        new Entry(StringLookup.Get(583), StringLookup.Get(834)),
        new Entry(StringLookup.Get(592), StringLookup.Get(925)),
        new Entry(StringLookup.Get(1705), StringLookup.Get(925)),
        new Entry(StringLookup.Get(665), StringLookup.Get(666)),
        new Entry(StringLookup.Get(1706), StringLookup.Get(926)),
        new Entry(StringLookup.Get(927), StringLookup.Get(928)),
        new Entry(StringLookup.Get(1707), StringLookup.Get(1708)),
        new Entry(StringLookup.Get(930), StringLookup.Get(931)),
        new Entry(StringLookup.Get(1709), StringLookup.Get(1710)),
        new Entry(StringLookup.Get(755), StringLookup.Get(1711)),
        new Entry(StringLookup.Get(1712), StringLookup.Get(933)),
        new Entry(StringLookup.Get(1713), StringLookup.Get(1714)),
        new Entry(StringLookup.Get(756), StringLookup.Get(1715)),
        new Entry(StringLookup.Get(934), StringLookup.Get(935)),
        new Entry(StringLookup.Get(1716), StringLookup.Get(1717)),
        new Entry(StringLookup.Get(1109), StringLookup.Get(849)),
        new Entry(StringLookup.Get(850), StringLookup.Get(851)),
        new Entry(StringLookup.Get(1718), StringLookup.Get(937)),
        new Entry(StringLookup.Get(457), StringLookup.Get(599)),
        new Entry(StringLookup.Get(1719), StringLookup.Get(938)),
        new Entry(StringLookup.Get(939), StringLookup.Get(940)),
        new Entry(StringLookup.Get(941), StringLookup.Get(1720)),
        new Entry(StringLookup.Get(943), StringLookup.Get(944)),
        new Entry(StringLookup.Get(1721), StringLookup.Get(945)),
        new Entry(StringLookup.Get(946), StringLookup.Get(947)),
        new Entry(StringLookup.Get(948), StringLookup.Get(949)),
        new Entry(StringLookup.Get(950), StringLookup.Get(951)),
        new Entry(StringLookup.Get(598), StringLookup.Get(952)),
        new Entry(StringLookup.Get(1722), StringLookup.Get(952)),
        new Entry(StringLookup.Get(667), StringLookup.Get(668)),
        new Entry(StringLookup.Get(1723), StringLookup.Get(953)),
        new Entry(StringLookup.Get(852), StringLookup.Get(954)),
        new Entry(StringLookup.Get(1724), StringLookup.Get(1725)),
        new Entry(StringLookup.Get(854), StringLookup.Get(956)),
        new Entry(StringLookup.Get(1726), StringLookup.Get(1727)),
        new Entry(StringLookup.Get(861), StringLookup.Get(1728)),
        new Entry(StringLookup.Get(1729), StringLookup.Get(958)),
        new Entry(StringLookup.Get(859), StringLookup.Get(1730)),
        new Entry(StringLookup.Get(1112), StringLookup.Get(856)),
        new Entry(StringLookup.Get(857), StringLookup.Get(959)),
        new Entry(StringLookup.Get(1731), StringLookup.Get(1732)),
        new Entry(StringLookup.Get(961), StringLookup.Get(962)),
        new Entry(StringLookup.Get(1733), StringLookup.Get(1734)),
        new Entry(StringLookup.Get(863), StringLookup.Get(864)),
        new Entry(StringLookup.Get(1735), StringLookup.Get(1736)),
        new Entry(StringLookup.Get(964), StringLookup.Get(965)),
        new Entry(StringLookup.Get(1737), StringLookup.Get(966)),
        new Entry(StringLookup.Get(967), StringLookup.Get(968)),
        new Entry(StringLookup.Get(1738), StringLookup.Get(1739)),
        new Entry(StringLookup.Get(970), StringLookup.Get(971)),
        new Entry(StringLookup.Get(972), StringLookup.Get(1740)),
        new Entry(StringLookup.Get(974), StringLookup.Get(975)),
        new Entry(StringLookup.Get(976), StringLookup.Get(977)),
        new Entry(StringLookup.Get(978), StringLookup.Get(979)),
        new Entry(StringLookup.Get(980), StringLookup.Get(981)),
        new Entry(StringLookup.Get(1040), StringLookup.Get(1741)),
        new Entry(StringLookup.Get(465), StringLookup.Get(982)),
        new Entry(StringLookup.Get(466), StringLookup.Get(983)),
        new Entry(StringLookup.Get(467), StringLookup.Get(986)),
        new Entry(StringLookup.Get(984), StringLookup.Get(1742)),
        new Entry(StringLookup.Get(1127), StringLookup.Get(1743)),
        new Entry(StringLookup.Get(468), StringLookup.Get(987)),
        new Entry(StringLookup.Get(988), StringLookup.Get(989)),
        new Entry(StringLookup.Get(472), StringLookup.Get(990)),
        new Entry(StringLookup.Get(991), StringLookup.Get(992)),
        new Entry(StringLookup.Get(993), StringLookup.Get(994)),
        new Entry(StringLookup.Get(995), StringLookup.Get(996)),
        new Entry(StringLookup.Get(997), StringLookup.Get(997)),
        new Entry(StringLookup.Get(1744), StringLookup.Get(998)),
        new Entry(StringLookup.Get(898), StringLookup.Get(899)),
        new Entry(StringLookup.Get(1745), StringLookup.Get(1746)),
        new Entry(StringLookup.Get(905), StringLookup.Get(906)),
        new Entry(StringLookup.Get(1747), StringLookup.Get(906)),
        new Entry(StringLookup.Get(907), StringLookup.Get(908)),
        new Entry(StringLookup.Get(909), StringLookup.Get(909)),
        new Entry(StringLookup.Get(1748), StringLookup.Get(1749)),
        new Entry(StringLookup.Get(911), StringLookup.Get(911)),
        new Entry(StringLookup.Get(1750), StringLookup.Get(1751)),
        new Entry(StringLookup.Get(900), StringLookup.Get(901)),
        new Entry(StringLookup.Get(1752), StringLookup.Get(902)),
        new Entry(StringLookup.Get(913), StringLookup.Get(913)),
        new Entry(StringLookup.Get(1753), StringLookup.Get(913)),
        new Entry(StringLookup.Get(813), StringLookup.Get(814)),
        new Entry(StringLookup.Get(815), StringLookup.Get(816)),
        new Entry(StringLookup.Get(817), StringLookup.Get(818)),
        new Entry(StringLookup.Get(819), StringLookup.Get(820)),
        new Entry(StringLookup.Get(1754), StringLookup.Get(821)),
        new Entry(StringLookup.Get(822), StringLookup.Get(823)),
        new Entry(StringLookup.Get(824), StringLookup.Get(825)),
        new Entry(StringLookup.Get(826), StringLookup.Get(827)),
        new Entry(StringLookup.Get(691), StringLookup.Get(828)),
        new Entry(StringLookup.Get(706), StringLookup.Get(829)),
        new Entry(StringLookup.Get(693), StringLookup.Get(694)),
        new Entry(StringLookup.Get(708), StringLookup.Get(830)),
        new Entry(StringLookup.Get(831), StringLookup.Get(832)),
        new Entry(StringLookup.Get(729), StringLookup.Get(833)),
        new Entry(StringLookup.Get(762), StringLookup.Get(835)),
        new Entry(StringLookup.Get(836), StringLookup.Get(837)),
        new Entry(StringLookup.Get(1755), StringLookup.Get(1756)),
        new Entry(StringLookup.Get(839), StringLookup.Get(840)),
        new Entry(StringLookup.Get(1757), StringLookup.Get(841)),
        new Entry(StringLookup.Get(842), StringLookup.Get(843)),
        new Entry(StringLookup.Get(1758), StringLookup.Get(844)),
        new Entry(StringLookup.Get(845), StringLookup.Get(846)),
        new Entry(StringLookup.Get(645), StringLookup.Get(645)),
        new Entry(StringLookup.Get(890), StringLookup.Get(891)),
        new Entry(StringLookup.Get(1759), StringLookup.Get(891)),
        new Entry(StringLookup.Get(1052), StringLookup.Get(1053)),
        new Entry(StringLookup.Get(866), StringLookup.Get(867)),
        new Entry(StringLookup.Get(868), StringLookup.Get(869)),
        new Entry(StringLookup.Get(870), StringLookup.Get(871)),
        new Entry(StringLookup.Get(714), StringLookup.Get(714)),
        new Entry(StringLookup.Get(1760), StringLookup.Get(799)),
        new Entry(StringLookup.Get(661), StringLookup.Get(662)),
        new Entry(StringLookup.Get(715), StringLookup.Get(800)),
        new Entry(StringLookup.Get(1761), StringLookup.Get(801)),
        new Entry(StringLookup.Get(388), StringLookup.Get(388)),
        new Entry(StringLookup.Get(659), StringLookup.Get(660)),
        new Entry(StringLookup.Get(1762), StringLookup.Get(802)),
        new Entry(StringLookup.Get(716), StringLookup.Get(803)),
        new Entry(StringLookup.Get(1763), StringLookup.Get(804)),
        new Entry(StringLookup.Get(717), StringLookup.Get(805)),
        new Entry(StringLookup.Get(1764), StringLookup.Get(806)),
        new Entry(StringLookup.Get(718), StringLookup.Get(807)),
        new Entry(StringLookup.Get(1765), StringLookup.Get(808)),
        new Entry(StringLookup.Get(53), StringLookup.Get(53)),
        new Entry(StringLookup.Get(1766), StringLookup.Get(809)),
        new Entry(StringLookup.Get(719), StringLookup.Get(810)),
        new Entry(StringLookup.Get(1767), StringLookup.Get(811)),
        new Entry(StringLookup.Get(878), StringLookup.Get(879)),
        new Entry(StringLookup.Get(888), StringLookup.Get(889)),
        new Entry(StringLookup.Get(874), StringLookup.Get(875)),
        new Entry(StringLookup.Get(892), StringLookup.Get(893)),
        new Entry(StringLookup.Get(601), StringLookup.Get(602)),
        new Entry(StringLookup.Get(588), StringLookup.Get(589)),
        new Entry(StringLookup.Get(597), StringLookup.Get(597)),
        new Entry(StringLookup.Get(596), StringLookup.Get(596)),
        new Entry(StringLookup.Get(590), StringLookup.Get(591)),
        new Entry(StringLookup.Get(594), StringLookup.Get(595)),
        new Entry(StringLookup.Get(1274), StringLookup.Get(1275)),
        new Entry(StringLookup.Get(1066), StringLookup.Get(1067)),
        new Entry(StringLookup.Get(1046), StringLookup.Get(1047)),
        new Entry(StringLookup.Get(1055), StringLookup.Get(1056)),
        new Entry(StringLookup.Get(1057), StringLookup.Get(1058)),
        new Entry(StringLookup.Get(1062), StringLookup.Get(1063)),
        new Entry(StringLookup.Get(1768), StringLookup.Get(1769)),
        new Entry(StringLookup.Get(1048), StringLookup.Get(1048)),
        new Entry(StringLookup.Get(1049), StringLookup.Get(1049)),
        new Entry(StringLookup.Get(1050), StringLookup.Get(1051)),
        new Entry(StringLookup.Get(1263), StringLookup.Get(1264)),
        new Entry(StringLookup.Get(1211), StringLookup.Get(1212)),
        new Entry(StringLookup.Get(1213), StringLookup.Get(1214)),
        new Entry(StringLookup.Get(205), StringLookup.Get(1224)),
        new Entry(StringLookup.Get(1770), StringLookup.Get(1771)),
        new Entry(StringLookup.Get(1221), StringLookup.Get(1222)),
        new Entry(StringLookup.Get(1772), StringLookup.Get(1773)),
        new Entry(StringLookup.Get(1200), StringLookup.Get(1201)),
        new Entry(StringLookup.Get(1774), StringLookup.Get(1202)),
        new Entry(StringLookup.Get(1203), StringLookup.Get(1204)),
        new Entry(StringLookup.Get(1775), StringLookup.Get(1776)),
        new Entry(StringLookup.Get(1206), StringLookup.Get(1207)),
        new Entry(StringLookup.Get(1777), StringLookup.Get(1778)),
        new Entry(StringLookup.Get(1218), StringLookup.Get(1219)),
        new Entry(StringLookup.Get(1779), StringLookup.Get(1780)),
        new Entry(StringLookup.Get(1215), StringLookup.Get(1216)),
        new Entry(StringLookup.Get(1781), StringLookup.Get(1782)),
        new Entry(StringLookup.Get(1188), StringLookup.Get(1189)),
        new Entry(StringLookup.Get(1239), StringLookup.Get(1240)),
        new Entry(StringLookup.Get(1248), StringLookup.Get(1249)),
        new Entry(StringLookup.Get(1226), StringLookup.Get(1227)),
        new Entry(StringLookup.Get(1228), StringLookup.Get(1229)),
        new Entry(StringLookup.Get(1253), StringLookup.Get(1783)),
        new Entry(StringLookup.Get(1251), StringLookup.Get(1784)),
        new Entry(StringLookup.Get(1241), StringLookup.Get(1242)),
        new Entry(StringLookup.Get(1246), StringLookup.Get(1247)),
        new Entry(StringLookup.Get(1244), StringLookup.Get(1245)),
        new Entry(StringLookup.Get(1255), StringLookup.Get(1256)),
        new Entry(StringLookup.Get(1785), StringLookup.Get(1786)),
        new Entry(StringLookup.Get(1259), StringLookup.Get(1260)),
        new Entry(StringLookup.Get(1261), StringLookup.Get(1261)),
        new Entry(StringLookup.Get(1209), StringLookup.Get(1210)),
        new Entry(StringLookup.Get(1198), StringLookup.Get(1199)),
        new Entry(StringLookup.Get(1190), StringLookup.Get(1191)),
        new Entry(StringLookup.Get(1195), StringLookup.Get(1196)),
        new Entry(StringLookup.Get(1787), StringLookup.Get(1788)),
        new Entry(StringLookup.Get(1192), StringLookup.Get(1193)),
        new Entry(StringLookup.Get(1789), StringLookup.Get(1790)),
        new Entry(StringLookup.Get(212), StringLookup.Get(1230)),
        new Entry(StringLookup.Get(213), StringLookup.Get(1231)),
        new Entry(StringLookup.Get(214), StringLookup.Get(1232)),
        new Entry(StringLookup.Get(1234), StringLookup.Get(1235)),
        new Entry(StringLookup.Get(1182), StringLookup.Get(1183)),
        new Entry(StringLookup.Get(1791), StringLookup.Get(1792)),
        new Entry(StringLookup.Get(1793), StringLookup.Get(1794)),
        new Entry(StringLookup.Get(1795), StringLookup.Get(1796)),
        new Entry(StringLookup.Get(1797), StringLookup.Get(1798)),
        new Entry(StringLookup.Get(670), StringLookup.Get(670)),
        new Entry(StringLookup.Get(657), StringLookup.Get(658)),
        new Entry(StringLookup.Get(663), StringLookup.Get(664)),
        new Entry(StringLookup.Get(1092), StringLookup.Get(1093)),
        new Entry(StringLookup.Get(1083), StringLookup.Get(1084)),
        new Entry(StringLookup.Get(1085), StringLookup.Get(1086)),
        new Entry(StringLookup.Get(1089), StringLookup.Get(1090)),
        new Entry(StringLookup.Get(1087), StringLookup.Get(1088)),
        new Entry(StringLookup.Get(620), StringLookup.Get(630)),
        new Entry(StringLookup.Get(621), StringLookup.Get(631)),
        new Entry(StringLookup.Get(622), StringLookup.Get(622)),
        new Entry(StringLookup.Get(649), StringLookup.Get(650)),
        new Entry(StringLookup.Get(643), StringLookup.Get(1799)),
        new Entry(StringLookup.Get(646), StringLookup.Get(647)),
        new Entry(StringLookup.Get(642), StringLookup.Get(642)),
        new Entry(StringLookup.Get(1078), StringLookup.Get(1079)),
        new Entry(StringLookup.Get(1074), StringLookup.Get(1075)),
        new Entry(StringLookup.Get(1076), StringLookup.Get(1077)),
        new Entry(StringLookup.Get(698), StringLookup.Get(698)),
        new Entry(StringLookup.Get(701), StringLookup.Get(702)),
        new Entry(StringLookup.Get(699), StringLookup.Get(700)),
        new Entry(StringLookup.Get(1278), StringLookup.Get(1279)),
        new Entry(StringLookup.Get(1280), StringLookup.Get(1281)),
        new Entry(StringLookup.Get(1284), StringLookup.Get(1285)),
        new Entry(StringLookup.Get(1282), StringLookup.Get(1283)),
        new Entry(StringLookup.Get(1286), StringLookup.Get(1286)),
        new Entry(StringLookup.Get(387), StringLookup.Get(387)),
        new Entry(StringLookup.Get(577), StringLookup.Get(578)),
        new Entry(StringLookup.Get(574), StringLookup.Get(575)),
        new Entry(StringLookup.Get(1800), StringLookup.Get(576)),
        new Entry(StringLookup.Get(570), StringLookup.Get(571)),
        new Entry(StringLookup.Get(572), StringLookup.Get(573)),
        new Entry(StringLookup.Get(568), StringLookup.Get(569)),
        new Entry(StringLookup.Get(581), StringLookup.Get(581)),
        new Entry(StringLookup.Get(551), StringLookup.Get(552)),
        new Entry(StringLookup.Get(1148), StringLookup.Get(1149)),
        new Entry(StringLookup.Get(1801), StringLookup.Get(1802)),
    };

    #endregion
}
