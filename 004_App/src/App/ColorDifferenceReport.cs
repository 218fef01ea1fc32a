/*
 * Ranks stored color samples by how closely they match a reference color measured at one, three,
 * four or five angles, each angle given as an L, a, b triple. A report is built from nested lists
 * or from a LABData object, and the filter mode is turned into a class string at construction.
 * BuildReport picks the angle layout and loads candidate rows through LoadColorData. It then
 * computes per-angle lightness, chroma, hue and total differences, folds them into a weighted
 * score, and keeps the closest distinct codes in Names, Scores and Labels. It also refills the
 * static DeltaByName map, so every report shares that map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
namespace App{
internal class ColorDifferenceReport{
private FilterMode mode;
/// <summary>
/// One inner list per angle, in angle order; BuildReport reads indices 0, 1 and 2 of each as L, a
/// and b, and indexes as many angles as the chosen layout needs.
/// </summary>
internal List<List<double>> AngleValues;
/// <summary>
/// Names, Scores and Labels are filled in parallel by BuildReport: entry i of each belongs to the
/// same sample code, in ascending score order.
/// </summary>
internal string[] Names;
internal string[] Scores;
internal List<string> Labels = new List<string>();
/// <summary>
/// Filter mode display name with an A prefix; LoadColorData compares it after lower-casing it and
/// removing every a.
/// </summary>
private string			modeClass	=	"";
internal ColorDifferenceReport(List<List<double>> angleValues, FilterMode mode){
Initialize(mode);
AngleValues = angleValues;}
/// <summary>
/// Copies each angle's values into a fresh list of doubles, keeping angle order, so AngleValues
/// does not share lists with labData.
/// </summary>
internal ColorDifferenceReport(RallaFen.Utils.Spectro.LAB.LABData labData, FilterMode mode){
Initialize(mode);
if(AngleValues == null){
AngleValues = new List<List<double>>();}
foreach(RallaFen.Utils.Spectro.LAB.Angle angle in labData.angles) {
List<double> values = new List<double>();
foreach(double value in angle.values) {
values.Add(value);}
AngleValues.Add(values);}}
/// <summary>
/// Maps sample code to the L difference in slot 3 for each accepted row; shared by all reports and
/// cleared at the start of each BuildReport. If a code is accepted more than once, only its first
/// value is kept.
/// </summary>
internal static Dictionary<string, double> DeltaByName = new Dictionary<string, double>();
internal static double DefaultTolerance = 0.0D;
/// <summary>
/// A non-empty display name gets an A prefix unless it already starts with one, so CS becomes ACS
/// and ACS stays ACS; an empty name stays empty.
/// </summary>
void Initialize(FilterMode mode){
this.mode = mode;
string modeName=mode.GetDisplayName();
if(modeName!=""){
if(!modeName.StartsWith("A")){
modeName = "A"+modeName;}}
this.modeClass = modeName;}
/// <summary>
/// Chroma from a (index 1) and b (index 2); for a=3, b=4 it returns 5.
/// </summary>
private static double Chroma(List<double> angle){
return System.Math.Sqrt(angle[1] * angle[1] + angle[2] * angle[2]);}
private static double RowChroma(System.Data.DataRow row, string aColumn, string bColumn){
double a = ParseColumn(row, aColumn);
double b = ParseColumn(row, bColumn);
return System.Math.Sqrt(a * a + b * b);}
/// <summary>
/// Reads any column as text and converts it through the localized parser, so the column's stored
/// type does not matter.
/// </summary>
private static double ParseColumn(System.Data.DataRow row, string column){
return NumberUtils.ParseLocalized(row[column].ToString(), "");}
/// <summary>
/// Euclidean L, a, b distance between the standard and the row's three columns; standard (50,10,20)
/// against row (52,11,18) gives sqrt(4+1+4)=3.
/// </summary>
private static double Distance(List<double> standard, System.Data.DataRow row, string lColumn, string aColumn, string bColumn){
return System.Math.Sqrt(System.Math.Pow(ParseColumn(row, lColumn) - standard[0], 2.0)
+ System.Math.Pow(ParseColumn(row, aColumn) - standard[1], 2.0)
+ System.Math.Pow(ParseColumn(row, bColumn) - standard[2], 2.0));}
/// <summary>
/// Scores every candidate row against AngleValues and keeps rows scoring 3.0 or lower. It then
/// sorts them and keeps the first 20 distinct codes, or 50 when the mode is Unspecified. It returns
/// early without setting Names or Scores when no rows load or the user aborts.
/// </summary>
internal void BuildReport(RallaFen.View.Spectro.ProgressWindow progressWindow, OptionKind2 optionKind, string dateFilter = "", bool? coating = null, bool? textile = null, bool? paper = null, string typeFilter = ""){
DeltaByName.Clear();
// This literal is treated as no date filter.
if(dateFilter=="Tất cả"){
dateFilter="";}
int percent = 0;
RallaFen.View.Spectro.IProgressCallback progress = progressWindow;
progress.Begin(0, 100);
System.Data.DataTable dt_colordata = new System.Data.DataTable();
dt_colordata.Columns.Add("distance", System.Type.GetType("System.Double"));
dt_colordata.Columns.Add("mamau");
dt_colordata.Columns.Add("lab");
dt_colordata.Columns.Add("labdata");
double chroma1 = 0.0D;
double chroma2 = 0.0D;
double chroma3 = 0.0D;
double chroma4 = 0.0D;
double chroma5 = 0.0D;
bool singleAngle = false;
// The single-angle layout needs both the second key file and exactly one angle.
if(DesktopKeyFiles.HasSecondKeyFile()){
if(AngleValues.Count==1){
singleAngle = true;}}
bool fiveAngles = optionKind==OptionKind2.Full;
// Reference chroma per slot: one angle fills slot 3, three angles fill slots 2 to 4, otherwise
// four angles fill slots 1 to 4; unused slots stay 0.
if(singleAngle){
chroma3 = Chroma(AngleValues[0]);}
else if(OptionKind2.IsAllowed(optionKind)){
chroma2 = Chroma(AngleValues[0]);
chroma3 = Chroma(AngleValues[1]);
chroma4 = Chroma(AngleValues[2]);}
else{
chroma1 = Chroma(AngleValues[0]);
chroma2 = Chroma(AngleValues[1]);
chroma3 = Chroma(AngleValues[2]);
chroma4 = Chroma(AngleValues[3]);}
// The Full option adds a fifth angle from index 4 on top of whichever layout was chosen.
if(fiveAngles){
chroma5 = Chroma(AngleValues[4]);}
bool threeAngles = !singleAngle && OptionKind2.IsAllowed(optionKind);
DataTable colordata = LoadColorData(dateFilter, coating, textile, paper, typeFilter);
int processed = 0;
int lastProcessed = 0;
// An empty candidate set shows a message and ends the progress window before returning.
if(colordata.Rows.Count == 0) {
MessageBox.Show(Localizer.LookupTranslation("Xin chọn tiêu chuẩn so màu cho màu này!", false));
progress.End();
return;}
foreach(System.Data.DataRow row in colordata.Rows) {
// Percent uses the count before the increment, so with 4 rows the steps are 0, 25, 50 and 75.
percent = (int) System.Math.Round(100.0 * processed / colordata.Rows.Count);
processed++;
if(lastProcessed != processed) {
// Failures while updating the progress text are ignored, so the scan continues.
try {
progress.SetText(string.Format(Localizer.LookupTranslation("Đang tính toán... tiến độ: {0}%", false) + "\r\n"+"\r\n"+"\r\n" +"Kết quả tìm kiếm sẽ xuất hiện ở bảng bên phải!", (object) percent));
progress.StepTo(percent);
} catch(Exception) {}}
// Abort returns at once, without ending progress or filling Names and Scores.
if (progress.IsAborting) {
System.Console.WriteLine("I'm aborting!");
return;
}
lastProcessed = processed;
// Rows with any of l1 to l4 blank are skipped; l5 is not checked here.
if(! (row["l1"].ToString().Trim() == "")){
if(!(row["l2"].ToString().Trim() == "")){
if(!(row["l3"].ToString().Trim() == "")){
if(!(row["l4"].ToString().Trim() == "")){
string sampleCode = row["mamau"].ToString();
double deltaL1 = 0.0, deltaL2 = 0.0, deltaL3 = 0.0, deltaL4 = 0.0, deltaL5 = 0.0;
double deltaE1 = 0.0, deltaE2 = 0.0, deltaE3 = 0.0, deltaE4 = 0.0, deltaE5 = 0.0;
double stdL1 = 0.0, stdL2 = 0.0, stdL3 = 0.0, stdL4 = 0.0, stdL5 = 0.0;
double stdA1 = 0.0, stdA2 = 0.0, stdA3 = 0.0, stdA4 = 0.0, stdA5 = 0.0;
double stdB1 = 0.0, stdB2 = 0.0, stdB3 = 0.0, stdB4 = 0.0, stdB5 = 0.0;
// Standards and the L and E differences use the same slot mapping as the chroma values, so slot 3
// holds the single angle, or the middle of three.
if(singleAngle){
stdL3 = AngleValues[0][0];
stdA3 = AngleValues[0][1];
stdB3 = AngleValues[0][2];
deltaL3 = ParseColumn(row, "l3") - AngleValues[0][0];
deltaE3 = Distance(AngleValues[0], row, "l3", "a3", "b3");
}else if(threeAngles){
stdL2 = AngleValues[0][0];
stdL3 = AngleValues[1][0];
stdL4 = AngleValues[2][0];
stdA2 = AngleValues[0][1];
stdA3 = AngleValues[1][1];
stdA4 = AngleValues[2][1];
stdB2 = AngleValues[0][2];
stdB3 = AngleValues[1][2];
stdB4 = AngleValues[2][2];
deltaL2 = ParseColumn(row, "l2") - AngleValues[0][0];
deltaL3 = ParseColumn(row, "l3") - AngleValues[1][0];
deltaL4 = ParseColumn(row, "l4") - AngleValues[2][0];
deltaE2 = Distance(AngleValues[0], row, "l2", "a2", "b2");
deltaE3 = Distance(AngleValues[1], row, "l3", "a3", "b3");
deltaE4 = Distance(AngleValues[2], row, "l4", "a4", "b4");}else{
stdL1 = AngleValues[0][0];
stdL2 = AngleValues[1][0];
stdL3 = AngleValues[2][0];
stdL4 = AngleValues[3][0];
stdA1 = AngleValues[0][1];
stdA2 = AngleValues[1][1];
stdA3 = AngleValues[2][1];
stdA4 = AngleValues[3][1];
stdB1 = AngleValues[0][2];
stdB2 = AngleValues[1][2];
stdB3 = AngleValues[2][2];
stdB4 = AngleValues[3][2];
// The fifth standard is recorded whenever a fifth angle exists, but its differences are computed
// only for the Full option.
if (AngleValues.Count > 4) {
stdL5 = AngleValues[4][0];
stdA5 = AngleValues[4][1];
stdB5 = AngleValues[4][2];}
deltaL1 = ParseColumn(row, "l1") - AngleValues[0][0];
deltaL2 = ParseColumn(row, "l2") - AngleValues[1][0];
deltaL3 = ParseColumn(row, "l3") - AngleValues[2][0];
deltaL4 = ParseColumn(row, "l4") - AngleValues[3][0];
deltaE1 = Distance(AngleValues[0], row, "l1", "a1", "b1");
deltaE2 = Distance(AngleValues[1], row, "l2", "a2", "b2");
deltaE3 = Distance(AngleValues[2], row, "l3", "a3", "b3");
deltaE4 = Distance(AngleValues[3], row, "l4", "a4", "b4");}
if(fiveAngles){
deltaL5 = ParseColumn(row, "l5") - AngleValues[4][0];
deltaE5 = Distance(AngleValues[4], row, "l5", "a5", "b5");}
// Row chroma is computed for slots 1 to 4 in every layout. In unused slots the reference chroma is
// 0, so deltaC there equals the row chroma, but those slots get no weight in the score.
double rowChroma1 = RowChroma(row, "a1", "b1");
double rowChroma2 = RowChroma(row, "a2", "b2");
double rowChroma3 = RowChroma(row, "a3", "b3");
double rowChroma4 = RowChroma(row, "a4", "b4");
double rowChroma5 = 0.0;
if(fiveAngles) {
rowChroma5 = RowChroma(row, "a5", "b5");}
double deltaC1 = rowChroma1 - chroma1;
double deltaC2 = rowChroma2 - chroma2;
double deltaC3 = rowChroma3 - chroma3;
double deltaC4 = rowChroma4 - chroma4;
double deltaC5 = 0.0;
if(fiveAngles){
deltaC5 = rowChroma5 - chroma5;}
double deltaA1 = 0.0, deltaA2 = 0.0, deltaA3 = 0.0, deltaA4 = 0.0, deltaA5 = 0.0;
if(singleAngle){
deltaA3 = ParseColumn(row, "a3") - AngleValues[0][1];}
else if(threeAngles){
deltaA2 = ParseColumn(row, "a2") - AngleValues[0][1];
deltaA3 = ParseColumn(row, "a3") - AngleValues[1][1];
deltaA4 = ParseColumn(row, "a4") - AngleValues[2][1];}else{
deltaA1 = ParseColumn(row, "a1") - AngleValues[0][1];
deltaA2 = ParseColumn(row, "a2") - AngleValues[1][1];
deltaA3 = ParseColumn(row, "a3") - AngleValues[2][1];
deltaA4 = ParseColumn(row, "a4") - AngleValues[3][1];}
if(fiveAngles){
deltaA5 = ParseColumn(row, "a5") - AngleValues[4][1];}
double deltaB1 = 0.0, deltaB2 = 0.0, deltaB3 = 0.0, deltaB4 = 0.0, deltaB5 = 0.0;
if(singleAngle){
deltaB3 = ParseColumn(row, "b3") - AngleValues[0][2];}
else if(threeAngles){
deltaB2 = ParseColumn(row, "b2") - AngleValues[0][2];
deltaB3 = ParseColumn(row, "b3") - AngleValues[1][2];
deltaB4 = ParseColumn(row, "b4") - AngleValues[2][2];}else{
deltaB1 = ParseColumn(row, "b1") - AngleValues[0][2];
deltaB2 = ParseColumn(row, "b2") - AngleValues[1][2];
deltaB3 = ParseColumn(row, "b3") - AngleValues[2][2];
deltaB4 = ParseColumn(row, "b4") - AngleValues[3][2];}
if(fiveAngles) {
deltaB5 = ParseColumn(row, "b5") - AngleValues[4][2];}
// Hue difference as sqrt(|dA² + dB² - dC²|); for dA=3, dB=4, dC=1 it gives sqrt(24), about 4.90.
// The absolute value keeps the root defined when dC² exceeds dA² + dB².
double deltaH1 = System.Math.Sqrt(System.Math.Abs(deltaA1 * deltaA1 + deltaB1 * deltaB1 - deltaC1 * deltaC1));
double deltaH2 = System.Math.Sqrt(System.Math.Abs(deltaA2 * deltaA2 + deltaB2 * deltaB2 - deltaC2 * deltaC2));
double deltaH3 = System.Math.Sqrt(System.Math.Abs(deltaA3 * deltaA3 + deltaB3 * deltaB3 - deltaC3 * deltaC3));
double deltaH4 = System.Math.Sqrt(System.Math.Abs(deltaA4 * deltaA4 + deltaB4 * deltaB4 - deltaC4 * deltaC4));
double deltaH5 = 0.0;
if(fiveAngles) {
deltaH5 = System.Math.Sqrt(System.Math.Abs(deltaA5 * deltaA5 + deltaB5 * deltaB5 - deltaC5 * deltaC5));}
// Weighted sum of absolute hue, chroma and lightness differences. Each layout's weights add up to
// about 1, and slot 3 carries the largest weight in each. Every branch replaces the 4.0 start
// value.
double score = 4.0;
// Example: dH3=2, dC3=1, dL3=1 gives 0.505102*2 + 0.27551 + 0.219388, about 1.505, which passes
// the 3.0 cut.
if(singleAngle){
score = 0.505102 * System.Math.Abs(deltaH3) + 0.27551 * System.Math.Abs(deltaC3) + 0.219388 * System.Math.Abs(deltaL3);}
else if(threeAngles){
score = 0.159883875 * System.Math.Abs(deltaH2) + 0.287790634 * System.Math.Abs(deltaH3) + 0.095930081 * System.Math.Abs(deltaH4) + 0.087209387 * System.Math.Abs(deltaC2) + 0.15697671 * System.Math.Abs(deltaC3) + 0.052325499 * System.Math.Abs(deltaC4) + 0.020348833 * System.Math.Abs(deltaL2) + 0.125000121 * System.Math.Abs(deltaL3) + 0.014534861  * System.Math.Abs(deltaL4);}else if(fiveAngles){
score = 0.055 * System.Math.Abs(deltaH1) + 0.1375 * System.Math.Abs(deltaH2) + 0.2475 * System.Math.Abs(deltaH3) + 0.0825 * System.Math.Abs(deltaH4) + 0.0275 * System.Math.Abs(deltaH5) + 0.03 * System.Math.Abs(deltaC1) + 0.075 * System.Math.Abs(deltaC2) + 0.135 * System.Math.Abs(deltaC3) + 0.045 * System.Math.Abs(deltaC4) + 0.015 * System.Math.Abs(deltaC5) + 0.005 * System.Math.Abs(deltaL1) + 0.0175 * System.Math.Abs(deltaL2) + 0.1075 * System.Math.Abs(deltaL3) + 0.0125 * System.Math.Abs(deltaL4) + 0.0075 * System.Math.Abs(deltaL5);}else{
score = 0.057895 * System.Math.Abs(deltaH1) + 0.144737 * System.Math.Abs(deltaH2) + 0.260526 * System.Math.Abs(deltaH3) + 0.086842 * System.Math.Abs(deltaH4) + 0.031579 * System.Math.Abs(deltaC1) + 0.078947 * System.Math.Abs(deltaC2) + 0.142105 * System.Math.Abs(deltaC3) + 0.047368 * System.Math.Abs(deltaC4) + 0.005263 * System.Math.Abs(deltaL1) + 0.018421 * System.Math.Abs(deltaL2) + 0.113158 * System.Math.Abs(deltaL3) + 0.013158 * System.Math.Abs(deltaL4);}
// Only rows scoring 3.0 or less enter the result table.
if(score <= 3.0) {
if(!DeltaByName.ContainsKey(sampleCode)) {
DeltaByName.Add(sampleCode, deltaL3);}
System.Data.DataRow datarow = dt_colordata.NewRow();
datarow["distance"] = score;
datarow["mamau"] = sampleCode;
datarow["lab"] = deltaL3;
// All five slots go into the XML, with zeros for slots the layout does not use, and each slot
// carries the same overall score.
RallaFen.Utils.Spectro.LAB.LABData x = new RallaFen.Utils.Spectro.LAB.LABData();
x.AddAngle("l1", stdL1, stdA1, stdB1, deltaH1, deltaC1, deltaE1, deltaL1, deltaA1, deltaB1, score);
x.AddAngle("l2", stdL2, stdA2, stdB2, deltaH2, deltaC2, deltaE2, deltaL2, deltaA2, deltaB2, score);
x.AddAngle("l3", stdL3, stdA3, stdB3, deltaH3, deltaC3, deltaE3, deltaL3, deltaA3, deltaB3, score);
x.AddAngle("l4", stdL4, stdA4, stdB4, deltaH4, deltaC4, deltaE4, deltaL4, deltaA4, deltaB4, score);
x.AddAngle("l5", stdL5, stdA5, stdB5, deltaH5, deltaC5, deltaE5, deltaL5, deltaA5, deltaB5, score);
datarow["labdata"] = RallaFen.Utils.Spectro.LAB.LABData.ToXml(x);
dt_colordata.Rows.Add(datarow);}}}}}}
// Sorting through the default view and copying with ToTable orders rows by ascending score, so the
// loop below keeps each code's lowest-scoring row.
dt_colordata.DefaultView.Sort = "distance asc";
dt_colordata = dt_colordata.DefaultView.ToTable();
List<string> list = new List<string>();
List<string> list2 = new List<string>();
int limit = 20;
if(mode==FilterMode.Unspecified){
limit=50;}
int index = 0;
int count = 0;
// Walks the sorted rows, skipping codes already listed, until the limit of distinct codes is
// reached or the rows run out; Labels gets the matching XML for each kept code.
while ( index < dt_colordata.Rows.Count && count < limit) {
if(! list.Contains(dt_colordata.Rows[index]["mamau"].ToString())) {
list.Add(dt_colordata.Rows[index]["mamau"].ToString());
list2.Add(dt_colordata.Rows[index]["distance"].ToString());
Labels.Add(dt_colordata.Rows[index]["labdata"].ToString());
count++;}
++index;}
Names = list.ToArray();
Scores = list2.ToArray();
progress.End();
}
/// <summary>
/// Builds the candidate query from the filters and returns its rows. When modeClass, lower-cased
/// with every a removed, is cs, it merges rows from tbcolordata and tbcolordata_archive and ignores
/// the coating, textile and paper flags. Otherwise it queries only the archive, matched on type and
/// class.
/// </summary>
private System.Data.DataTable LoadColorData(string dateFilter = "", bool? coating = null, bool? textile = null, bool? paper = null, string typeFilter = ""){
System.Data.DataTable result = new System.Data.DataTable();
// The type filter is upper-cased before it becomes a parameter.
if(typeFilter!=""){
typeFilter = typeFilter.ToUpper();}
Dictionary<string, string> parameters = new Dictionary<string, string>();
if(dateFilter!=""){
// The date filter is wrapped in % for a substring LIKE match.
parameters.Add("@date", "%"+dateFilter+"%");}
if(typeFilter!=""){
parameters.Add("@type", typeFilter);}
// ACS lower-cased gives acs, which becomes cs once the a is removed.
if(modeClass.ToLower().Replace("a","")=="cs"){
string sql = "select * from tbcolordata where name!=''";
if(dateFilter!=""){
sql = "select * from tbcolordata where date like @date";
if(typeFilter!=""){
sql = sql + " and (type = @type)";}}
else if(typeFilter!=""){
sql = "select * from tbcolordata where type = @type";}
result = DatabaseHelper.ExecuteQueryWithParameters(sql, parameters);
sql = "SELECT CODE,NAME,TIMER,LDE,ADE,BDE,L01,A01,B01,L02,A02,B02,L03,A03,B03,L04,A04,B04,L05,A05,B05,COLORVALUE,DATE,TYPE FROM tbcolordata_archive where name!=''";
if(dateFilter!=""){
sql = "SELECT CODE,NAME,TIMER,LDE,ADE,BDE,L01,A01,B01,L02,A02,B02,L03,A03,B03,L04,A04,B04,L05,A05,B05,COLORVALUE,DATE,TYPE FROM tbcolordata_archive where date like @date";
if(typeFilter!=""){
sql = sql + " and (type = @type)";}}
else if(typeFilter!=""){
sql = "SELECT CODE,NAME,TIMER,LDE,ADE,BDE,L01,A01,B01,L02,A02,B02,L03,A03,B03,L04,A04,B04,L05,A05,B05,COLORVALUE,DATE,TYPE FROM tbcolordata_archive where type = @type";}
System.Data.DataTable dataTable2 = DatabaseHelper.ExecuteQueryWithParameters(sql, parameters);
// Merge adds the archive rows to the rows of the first query.
result.Merge(dataTable2);}else{
// The archive's type column is compared with the class string lower-cased with its a's removed,
// and its class column with the class string itself.
parameters.Add("@modeType", modeClass.ToLower().Replace("a",""));
parameters.Add("@modeClass", modeClass);
string sql = "SELECT CODE,NAME,TIMER,LDE,ADE,BDE,L01,A01,B01,L02,A02,B02,L03,A03,B03,L04,A04,B04,L05,A05,B05,COLORVALUE,DATE,TYPE FROM tbcolordata_archive where name!='' and  type = @modeType and class = @modeClass";
// A true coating flag keeps only coating rows, and false excludes both coating and paper rows;
// true textile or paper flags add their own condition, and false adds nothing.
if(coating.HasValue){
sql = sql+(coating==true?" and TYPE ='coating'  ":" and TYPE <>'coating' and type !='paper'");}
if(textile.HasValue){
sql = sql+(textile==true?"  and TYPE ='textile' ":"");}
if(paper.HasValue){
sql = sql+(paper==true?"  and TYPE like '%paper%' ":"");}
// Date and type conditions are appended last, reusing the parameters added above.
if(dateFilter!=""){
sql = sql + " and date like @date";}
if(typeFilter!=""){
sql = sql + " and (type = @type)";}
result = DatabaseHelper.ExecuteQueryWithParameters(sql, parameters);}
return result;}}}
