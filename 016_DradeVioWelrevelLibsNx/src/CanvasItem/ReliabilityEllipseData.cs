/*
 * Holds six fixed tables of points, three for the HueValue category and three for MelaninHb, at
 * the 90, 95 and 99 percent levels. Each static getter hands out one of these tables. Static field
 * initializers build every table before any getter can run, so the getters never return null and
 * need no call order. Each table has 73 points. The first argument rises from 0 to 360 in steps of
 * 5, and the point at 360 repeats the point at 0, so walking the points in order ends where it
 * began. Within a category the three tables share one centre, and the higher percentage tables
 * reach further from it.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
	/// <summary>
	/// Data sets of the reliability ellipse
	/// </summary>
	public class ReliabilityEllipseData
	{
		#region Ellipse
		/// <summary>       
		/// Ellipse data of the hue value dispersion
		/// </summary>
		private static readonly EllipseData[] EllipseData_90Percent_HueValue =
		{
			new EllipseData(0, 48.7867971442086, 6.6723444321179, EllipseData.GraphCategory.HueValue),
			new EllipseData(5, 48.7715972291352, 6.71854269645285, EllipseData.GraphCategory.HueValue),
			new EllipseData(10, 48.7324507080692, 6.76276738776246, EllipseData.GraphCategory.HueValue),
			new EllipseData(15, 48.6696555096732, 6.80468192944227, EllipseData.GraphCategory.HueValue),
			new EllipseData(20, 48.5836895433237, 6.84396732652139, EllipseData.GraphCategory.HueValue),
			new EllipseData(25, 48.4752070619323, 6.8803245934069, EllipseData.GraphCategory.HueValue),
			new EllipseData(30, 48.345033682686, 6.91347702934466, EllipseData.GraphCategory.HueValue),
			new EllipseData(35, 48.1941601036016, 6.94317232427922, EllipseData.GraphCategory.HueValue),
			new EllipseData(40, 48.0237345637159, 6.96918447908559, EllipseData.GraphCategory.HueValue),
			new EllipseData(45, 47.8350541042932, 6.99131552555915, EllipseData.GraphCategory.HueValue),
			new EllipseData(50, 47.6295546975582, 7.00939703307313, EllipseData.GraphCategory.HueValue),
			new EllipseData(55, 47.4088003180799, 7.02329139043745, EllipseData.GraphCategory.HueValue),
			new EllipseData(60, 47.1744710399813, 7.0328928532029, EllipseData.GraphCategory.HueValue),
			new EllipseData(65, 46.9283502505607, 7.03812834844034, EllipseData.GraphCategory.HueValue),
			new EllipseData(70, 46.6723110776374, 7.03895803086973, EllipseData.GraphCategory.HueValue),
			new EllipseData(75, 46.408302133918, 7.03537558610679, EllipseData.GraphCategory.HueValue),
			new EllipseData(80, 46.138332686877, 7.02740827871932, EllipseData.GraphCategory.HueValue),
			new EllipseData(85, 45.8644573670187, 7.01511674472732, EllipseData.GraphCategory.HueValue),
			new EllipseData(90, 45.5887605308974, 6.99859453012631, EllipseData.GraphCategory.HueValue),
			new EllipseData(95, 45.3133403979064, 6.97796737894579, EllipseData.GraphCategory.HueValue),
			new EllipseData(100, 45.0402930815609, 6.95339227626125, EllipseData.GraphCategory.HueValue),
			new EllipseData(105, 44.7716966368089, 6.92505625344297, EllipseData.GraphCategory.HueValue),
			new EllipseData(110, 44.5095952447779, 6.89317496473437, EllipseData.GraphCategory.HueValue),
			new EllipseData(115, 44.2559836553223, 6.85799104599296, EllipseData.GraphCategory.HueValue),
			new EllipseData(120, 44.0127920057727, 6.819772268085, EllipseData.GraphCategory.HueValue),
			new EllipseData(125, 43.7818711314255, 6.77880949898749, EllipseData.GraphCategory.HueValue),
			new EllipseData(130, 43.5649784795682, 6.73541449010726, EllipseData.GraphCategory.HueValue),
			new EllipseData(135, 43.3637647342448, 6.68991750366452, EllipseData.GraphCategory.HueValue),
			new EllipseData(140, 43.1797612535534, 6.64266479919792, EllipseData.GraphCategory.HueValue),
			new EllipseData(145, 43.0143684150864, 6.59401599832042, EllipseData.GraphCategory.HueValue),
			new EllipseData(150, 42.8688449582114, 6.54434134778165, EllipseData.GraphCategory.HueValue),
			new EllipseData(155, 42.7442984043048, 6.49401890166657, EllipseData.GraphCategory.HueValue),
			new EllipseData(160, 42.641676627845, 6.44343164417565, EllipseData.GraphCategory.HueValue),
			new EllipseData(165, 42.5617606425157, 6.39296457488382, EllipseData.GraphCategory.HueValue),
			new EllipseData(170, 42.5051586572197, 6.34300177866124, EllipseData.GraphCategory.HueValue),
			new EllipseData(175, 42.4723014472424, 6.29392350255552, EllipseData.GraphCategory.HueValue),
			new EllipseData(180, 42.4634390757914, 6.24610326188209, EllipseData.GraphCategory.HueValue),
			new EllipseData(185, 42.4786389908648, 6.19990499754715, EllipseData.GraphCategory.HueValue),
			new EllipseData(190, 42.5177855119308, 6.15568030623754, EllipseData.GraphCategory.HueValue),
			new EllipseData(195, 42.5805807103268, 6.11376576455773, EllipseData.GraphCategory.HueValue),
			new EllipseData(200, 42.6665466766763, 6.0744803674786, EllipseData.GraphCategory.HueValue),
			new EllipseData(205, 42.7750291580677, 6.0381231005931, EllipseData.GraphCategory.HueValue),
			new EllipseData(210, 42.905202537314, 6.00497066465533, EllipseData.GraphCategory.HueValue),
			new EllipseData(215, 43.0560761163984, 5.97527536972078, EllipseData.GraphCategory.HueValue),
			new EllipseData(220, 43.2265016562841, 5.94926321491441, EllipseData.GraphCategory.HueValue),
			new EllipseData(225, 43.4151821157068, 5.92713216844085, EllipseData.GraphCategory.HueValue),
			new EllipseData(230, 43.6206815224418, 5.90905066092687, EllipseData.GraphCategory.HueValue),
			new EllipseData(235, 43.8414359019201, 5.89515630356255, EllipseData.GraphCategory.HueValue),
			new EllipseData(240, 44.0757651800187, 5.8855548407971, EllipseData.GraphCategory.HueValue),
			new EllipseData(245, 44.3218859694393, 5.88031934555966, EllipseData.GraphCategory.HueValue),
			new EllipseData(250, 44.5779251423626, 5.87948966313027, EllipseData.GraphCategory.HueValue),
			new EllipseData(255, 44.841934086082, 5.88307210789321, EllipseData.GraphCategory.HueValue),
			new EllipseData(260, 45.111903533123, 5.89103941528068, EllipseData.GraphCategory.HueValue),
			new EllipseData(265, 45.3857788529813, 5.90333094927268, EllipseData.GraphCategory.HueValue),
			new EllipseData(270, 45.6614756891026, 5.91985316387369, EllipseData.GraphCategory.HueValue),
			new EllipseData(275, 45.9368958220936, 5.94048031505421, EllipseData.GraphCategory.HueValue),
			new EllipseData(280, 46.2099431384391, 5.96505541773875, EllipseData.GraphCategory.HueValue),
			new EllipseData(285, 46.4785395831911, 5.99339144055703, EllipseData.GraphCategory.HueValue),
			new EllipseData(290, 46.7406409752221, 6.02527272926563, EllipseData.GraphCategory.HueValue),
			new EllipseData(295, 46.9942525646777, 6.06045664800704, EllipseData.GraphCategory.HueValue),
			new EllipseData(300, 47.2374442142273, 6.098675425915, EllipseData.GraphCategory.HueValue),
			new EllipseData(305, 47.4683650885745, 6.13963819501251, EllipseData.GraphCategory.HueValue),
			new EllipseData(310, 47.6852577404318, 6.18303320389274, EllipseData.GraphCategory.HueValue),
			new EllipseData(315, 47.8864714857552, 6.22853019033548, EllipseData.GraphCategory.HueValue),
			new EllipseData(320, 48.0704749664466, 6.27578289480208, EllipseData.GraphCategory.HueValue),
			new EllipseData(325, 48.2358678049136, 6.32443169567958, EllipseData.GraphCategory.HueValue),
			new EllipseData(330, 48.3813912617886, 6.37410634621835, EllipseData.GraphCategory.HueValue),
			new EllipseData(335, 48.5059378156952, 6.42442879233343, EllipseData.GraphCategory.HueValue),
			new EllipseData(340, 48.608559592155, 6.47501604982435, EllipseData.GraphCategory.HueValue),
			new EllipseData(345, 48.6884755774843, 6.52548311911618, EllipseData.GraphCategory.HueValue),
			new EllipseData(350, 48.7450775627803, 6.57544591533876, EllipseData.GraphCategory.HueValue),
			new EllipseData(355, 48.7779347727576, 6.62452419144448, EllipseData.GraphCategory.HueValue),
			new EllipseData(360, 48.7867971442086, 6.6723444321179, EllipseData.GraphCategory.HueValue)
		};

		/// <summary>       
		/// Ellipse data of the hue value dispersion
		/// </summary>
		private static readonly EllipseData[] EllipseData_95Percent_HueValue =
		{
			new EllipseData(0, 49.2314146416596, 6.70231494467948, EllipseData.GraphCategory.HueValue),
			new EllipseData(5, 49.2140772078412, 6.75500993320842, EllipseData.GraphCategory.HueValue),
			new EllipseData(10, 49.1694256282155, 6.8054538110208, EllipseData.GraphCategory.HueValue),
			new EllipseData(15, 49.0977997282648, 6.85326266974761, EllipseData.GraphCategory.HueValue),
			new EllipseData(20, 48.9997446243366, 6.89807265510616, EllipseData.GraphCategory.HueValue),
			new EllipseData(25, 48.8760065749791, 6.93954273605087, EllipseData.GraphCategory.HueValue),
			new EllipseData(30, 48.727527301463, 6.97735730022542, EllipseData.GraphCategory.HueValue),
			new EllipseData(35, 48.5554368207139, 7.0112285559634, EllipseData.GraphCategory.HueValue),
			new EllipseData(40, 48.3610448452015, 7.04089872255661, EllipseData.GraphCategory.HueValue),
			new EllipseData(45, 48.1458308152365, 7.06614199212194, EllipseData.GraphCategory.HueValue),
			new EllipseData(50, 47.9114326395367, 7.0867662481357, EllipseData.GraphCategory.HueValue),
			new EllipseData(55, 47.6596342297527, 7.10261452755636, EllipseData.GraphCategory.HueValue),
			new EllipseData(60, 47.3923519238229, 7.11356621540806, EllipseData.GraphCategory.HueValue),
			new EllipseData(65, 47.111619901485, 7.11953796273346, EllipseData.GraphCategory.HueValue),
			new EllipseData(70, 46.8195747029395, 7.12048432092956, EllipseData.GraphCategory.HueValue),
			new EllipseData(75, 46.5184389684892, 7.11639808763906, EllipseData.GraphCategory.HueValue),
			new EllipseData(80, 46.2105045229039, 7.10731036156465, EllipseData.GraphCategory.HueValue),
			new EllipseData(85, 45.8981149332504, 7.09329030578906, EllipseData.GraphCategory.HueValue),
			new EllipseData(90, 45.583647672932, 7.07444462140229, EllipseData.GraphCategory.HueValue),
			new EllipseData(95, 45.2694960276802, 7.05091673544186, EllipseData.GraphCategory.HueValue),
			new EllipseData(100, 44.9580508812054, 7.02288570932646, EllipseData.GraphCategory.HueValue),
			new EllipseData(105, 44.6516825191279, 6.99056487609041, EllipseData.GraphCategory.HueValue),
			new EllipseData(110, 44.3527225896734, 6.9542002167905, EllipseData.GraphCategory.HueValue),
			new EllipseData(115, 44.063446358422, 6.91406848844158, EllipseData.GraphCategory.HueValue),
			new EllipseData(120, 43.7860553921633, 6.87047511772858, EllipseData.GraphCategory.HueValue),
			new EllipseData(125, 43.5226608036437, 6.82375187652503, EllipseData.GraphCategory.HueValue),
			new EllipseData(130, 43.275267184724, 6.77425435690876, EllipseData.GraphCategory.HueValue),
			new EllipseData(135, 43.0457573502244, 6.72235926489146, EllipseData.GraphCategory.HueValue),
			new EllipseData(140, 42.8358780085673, 6.66846155345849, EllipseData.GraphCategory.HueValue),
			new EllipseData(145, 42.6472264682713, 6.61297141673819, EllipseData.GraphCategory.HueValue),
			new EllipseData(150, 42.4812384814691, 6.55631116817687, EllipseData.GraphCategory.HueValue),
			new EllipseData(155, 42.3391773169663, 6.49891202647846, EllipseData.GraphCategory.HueValue),
			new EllipseData(160, 42.2221241460039, 6.44121083376984, EllipseData.GraphCategory.HueValue),
			new EllipseData(165, 42.1309698138914, 6.38364673096846, EllipseData.GraphCategory.HueValue),
			new EllipseData(170, 42.0664080601367, 6.32665781565479, EllipseData.GraphCategory.HueValue),
			new EllipseData(175, 42.0289302386693, 6.27067780788522, EllipseData.GraphCategory.HueValue),
			new EllipseData(180, 42.0188215783404, 6.21613274932052, EllipseData.GraphCategory.HueValue),
			new EllipseData(185, 42.0361590121588, 6.16343776079157, EllipseData.GraphCategory.HueValue),
			new EllipseData(190, 42.0808105917845, 6.1129938829792, EllipseData.GraphCategory.HueValue),
			new EllipseData(195, 42.1524364917352, 6.06518502425239, EllipseData.GraphCategory.HueValue),
			new EllipseData(200, 42.2504915956634, 6.02037503889384, EllipseData.GraphCategory.HueValue),
			new EllipseData(205, 42.3742296450209, 5.97890495794913, EllipseData.GraphCategory.HueValue),
			new EllipseData(210, 42.522708918537, 5.94109039377458, EllipseData.GraphCategory.HueValue),
			new EllipseData(215, 42.6947993992861, 5.9072191380366, EllipseData.GraphCategory.HueValue),
			new EllipseData(220, 42.8891913747985, 5.87754897144339, EllipseData.GraphCategory.HueValue),
			new EllipseData(225, 43.1044054047635, 5.85230570187805, EllipseData.GraphCategory.HueValue),
			new EllipseData(230, 43.3388035804633, 5.8316814458643, EllipseData.GraphCategory.HueValue),
			new EllipseData(235, 43.5906019902473, 5.81583316644364, EllipseData.GraphCategory.HueValue),
			new EllipseData(240, 43.8578842961771, 5.80488147859194, EllipseData.GraphCategory.HueValue),
			new EllipseData(245, 44.138616318515, 5.79890973126654, EllipseData.GraphCategory.HueValue),
			new EllipseData(250, 44.4306615170605, 5.79796337307044, EllipseData.GraphCategory.HueValue),
			new EllipseData(255, 44.7317972515108, 5.80204960636094, EllipseData.GraphCategory.HueValue),
			new EllipseData(260, 45.0397316970961, 5.81113733243535, EllipseData.GraphCategory.HueValue),
			new EllipseData(265, 45.3521212867496, 5.82515738821094, EllipseData.GraphCategory.HueValue),
			new EllipseData(270, 45.666588547068, 5.84400307259771, EllipseData.GraphCategory.HueValue),
			new EllipseData(275, 45.9807401923198, 5.86753095855814, EllipseData.GraphCategory.HueValue),
			new EllipseData(280, 46.2921853387946, 5.89556198467354, EllipseData.GraphCategory.HueValue),
			new EllipseData(285, 46.5985537008721, 5.92788281790959, EllipseData.GraphCategory.HueValue),
			new EllipseData(290, 46.8975136303266, 5.9642474772095, EllipseData.GraphCategory.HueValue),
			new EllipseData(295, 47.186789861578, 6.00437920555842, EllipseData.GraphCategory.HueValue),
			new EllipseData(300, 47.4641808278367, 6.04797257627142, EllipseData.GraphCategory.HueValue),
			new EllipseData(305, 47.7275754163563, 6.09469581747497, EllipseData.GraphCategory.HueValue),
			new EllipseData(310, 47.974969035276, 6.14419333709124, EllipseData.GraphCategory.HueValue),
			new EllipseData(315, 48.2044788697756, 6.19608842910854, EllipseData.GraphCategory.HueValue),
			new EllipseData(320, 48.4143582114327, 6.24998614054151, EllipseData.GraphCategory.HueValue),
			new EllipseData(325, 48.6030097517287, 6.3054762772618, EllipseData.GraphCategory.HueValue),
			new EllipseData(330, 48.7689977385309, 6.36213652582313, EllipseData.GraphCategory.HueValue),
			new EllipseData(335, 48.9110589030337, 6.41953566752154, EllipseData.GraphCategory.HueValue),
			new EllipseData(340, 49.0281120739961, 6.47723686023016, EllipseData.GraphCategory.HueValue),
			new EllipseData(345, 49.1192664061086, 6.53480096303154, EllipseData.GraphCategory.HueValue),
			new EllipseData(350, 49.1838281598633, 6.59178987834521, EllipseData.GraphCategory.HueValue),
			new EllipseData(355, 49.2213059813307, 6.64776988611478, EllipseData.GraphCategory.HueValue),
			new EllipseData(360, 49.2314146416596, 6.70231494467948, EllipseData.GraphCategory.HueValue)
		};

		/// <summary>       
		/// Ellipse data of the hue value dispersion
		/// </summary>
		private static readonly EllipseData[] EllipseData_99Percent_HueValue =
		{
			new EllipseData(0, 50.0964074809897, 6.76062186895808, EllipseData.GraphCategory.HueValue),
			new EllipseData(5, 50.0749115549416, 6.82595608095242, EllipseData.GraphCategory.HueValue),
			new EllipseData(10, 50.0195500139186, 6.8884992392074, EllipseData.GraphCategory.HueValue),
			new EllipseData(15, 49.9307441926763, 6.94777535252411, EllipseData.GraphCategory.HueValue),
			new EllipseData(20, 49.8091699571368, 7.00333329388832, EllipseData.GraphCategory.HueValue),
			new EllipseData(25, 49.6557525606409, 7.05475023381944, EllipseData.GraphCategory.HueValue),
			new EllipseData(30, 49.4716596022121, 7.10163485835821, EllipseData.GraphCategory.HueValue),
			new EllipseData(35, 49.2582921404222, 7.14363034720216, EllipseData.GraphCategory.HueValue),
			new EllipseData(40, 49.0172740304904, 7.18041708932363, EllipseData.GraphCategory.HueValue),
			new EllipseData(45, 48.7504395657639, 7.21171511540263, EllipseData.GraphCategory.HueValue),
			new EllipseData(50, 48.4598195176384, 7.23728622856244, EllipseData.GraphCategory.HueValue),
			new EllipseData(55, 48.1476256801612, 7.25693581719165, EllipseData.GraphCategory.HueValue),
			new EllipseData(60, 47.8162340369434, 7.27051433605604, EllipseData.GraphCategory.HueValue),
			new EllipseData(65, 47.4681666784895, 7.27791844442812, EllipseData.GraphCategory.HueValue),
			new EllipseData(70, 47.1060726075663, 7.27909179257246, EllipseData.GraphCategory.HueValue),
			new EllipseData(75, 46.7327075786919, 7.2740254506012, EllipseData.GraphCategory.HueValue),
			new EllipseData(80, 46.3509131251799, 7.26275797643587, EllipseData.GraphCategory.HueValue),
			new EllipseData(85, 45.9635949333554, 7.24537512235836, EllipseData.GraphCategory.HueValue),
			new EllipseData(90, 45.5737007285272, 7.22200918238425, EllipseData.GraphCategory.HueValue),
			new EllipseData(95, 45.1841978410187, 7.1928379854255, EllipseData.GraphCategory.HueValue),
			new EllipseData(100, 44.7980506229921, 7.15808354190499, EllipseData.GraphCategory.HueValue),
			new EllipseData(105, 44.4181978879387, 7.11801035412324, EllipseData.GraphCategory.HueValue),
			new EllipseData(110, 44.0475305445334, 7.07292340323611, EllipseData.GraphCategory.HueValue),
			new EllipseData(115, 43.6888695950748, 7.0231658281641, EllipseData.GraphCategory.HueValue),
			new EllipseData(120, 43.3449446659536, 6.96911631409796, EllipseData.GraphCategory.HueValue),
			new EllipseData(125, 43.018373233548, 6.91118621047571, EllipseData.GraphCategory.HueValue),
			new EllipseData(130, 42.7116407036477, 6.84981640036507, EllipseData.GraphCategory.HueValue),
			new EllipseData(135, 42.4270814960155, 6.78547394507709, EllipseData.GraphCategory.HueValue),
			new EllipseData(140, 42.1668612780431, 6.71864852954755, EllipseData.GraphCategory.HueValue),
			new EllipseData(145, 41.9329604827144, 6.64984873553892, EllipseData.GraphCategory.HueValue),
			new EllipseData(150, 41.7271592363151, 6.57959817102605, EllipseData.GraphCategory.HueValue),
			new EllipseData(155, 41.5510238105965, 6.50843148522334, EllipseData.GraphCategory.HueValue),
			new EllipseData(160, 41.4058947025017, 6.43689029958136, EllipseData.GraphCategory.HueValue),
			new EllipseData(165, 41.2928764321747, 6.36551908572061, EllipseData.GraphCategory.HueValue),
			new EllipseData(170, 41.2128291368951, 6.29486102167367, EllipseData.GraphCategory.HueValue),
			new EllipseData(175, 41.1663620249136, 6.22545385797246, EllipseData.GraphCategory.HueValue),
			new EllipseData(180, 41.1538287390103, 6.15782582504192, EllipseData.GraphCategory.HueValue),
			new EllipseData(185, 41.1753246650584, 6.09249161304758, EllipseData.GraphCategory.HueValue),
			new EllipseData(190, 41.2306862060814, 6.0299484547926, EllipseData.GraphCategory.HueValue),
			new EllipseData(195, 41.3194920273237, 5.97067234147589, EllipseData.GraphCategory.HueValue),
			new EllipseData(200, 41.4410662628632, 5.91511440011168, EllipseData.GraphCategory.HueValue),
			new EllipseData(205, 41.5944836593591, 5.86369746018056, EllipseData.GraphCategory.HueValue),
			new EllipseData(210, 41.7785766177879, 5.81681283564179, EllipseData.GraphCategory.HueValue),
			new EllipseData(215, 41.9919440795778, 5.77481734679784, EllipseData.GraphCategory.HueValue),
			new EllipseData(220, 42.2329621895096, 5.73803060467637, EllipseData.GraphCategory.HueValue),
			new EllipseData(225, 42.4997966542361, 5.70673257859737, EllipseData.GraphCategory.HueValue),
			new EllipseData(230, 42.7904167023616, 5.68116146543756, EllipseData.GraphCategory.HueValue),
			new EllipseData(235, 43.1026105398388, 5.66151187680835, EllipseData.GraphCategory.HueValue),
			new EllipseData(240, 43.4340021830566, 5.64793335794396, EllipseData.GraphCategory.HueValue),
			new EllipseData(245, 43.7820695415105, 5.64052924957188, EllipseData.GraphCategory.HueValue),
			new EllipseData(250, 44.1441636124337, 5.63935590142754, EllipseData.GraphCategory.HueValue),
			new EllipseData(255, 44.5175286413081, 5.6444222433988, EllipseData.GraphCategory.HueValue),
			new EllipseData(260, 44.8993230948201, 5.65568971756413, EllipseData.GraphCategory.HueValue),
			new EllipseData(265, 45.2866412866446, 5.67307257164164, EllipseData.GraphCategory.HueValue),
			new EllipseData(270, 45.6765354914728, 5.69643851161575, EllipseData.GraphCategory.HueValue),
			new EllipseData(275, 46.0660383789813, 5.7256097085745, EllipseData.GraphCategory.HueValue),
			new EllipseData(280, 46.4521855970079, 5.76036415209501, EllipseData.GraphCategory.HueValue),
			new EllipseData(285, 46.8320383320614, 5.80043733987676, EllipseData.GraphCategory.HueValue),
			new EllipseData(290, 47.2027056754666, 5.84552429076389, EllipseData.GraphCategory.HueValue),
			new EllipseData(295, 47.5613666249252, 5.8952818658359, EllipseData.GraphCategory.HueValue),
			new EllipseData(300, 47.9052915540464, 5.94933137990204, EllipseData.GraphCategory.HueValue),
			new EllipseData(305, 48.231862986452, 6.0072614835243, EllipseData.GraphCategory.HueValue),
			new EllipseData(310, 48.5385955163523, 6.06863129363493, EllipseData.GraphCategory.HueValue),
			new EllipseData(315, 48.8231547239845, 6.13297374892291, EllipseData.GraphCategory.HueValue),
			new EllipseData(320, 49.0833749419569, 6.19979916445245, EllipseData.GraphCategory.HueValue),
			new EllipseData(325, 49.3172757372856, 6.26859895846108, EllipseData.GraphCategory.HueValue),
			new EllipseData(330, 49.5230769836849, 6.33884952297395, EllipseData.GraphCategory.HueValue),
			new EllipseData(335, 49.6992124094035, 6.41001620877666, EllipseData.GraphCategory.HueValue),
			new EllipseData(340, 49.8443415174983, 6.48155739441864, EllipseData.GraphCategory.HueValue),
			new EllipseData(345, 49.9573597878253, 6.55292860827939, EllipseData.GraphCategory.HueValue),
			new EllipseData(350, 50.0374070831049, 6.62358667232633, EllipseData.GraphCategory.HueValue),
			new EllipseData(355, 50.0838741950864, 6.69299383602754, EllipseData.GraphCategory.HueValue),
			new EllipseData(360, 50.0964074809897, 6.76062186895808, EllipseData.GraphCategory.HueValue)
		};

		/// <summary>       
		/// Ellipse data of the melanin / hemoglobin dispersion
		/// </summary>
		private static readonly EllipseData[] EllipseData_90Percent_MelaninHb =
		{
			new EllipseData(0, 1.79960089054761, 1.15427891059663, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(5, 1.7985242140733, 1.18480799122356, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(10, 1.79267502185995, 1.21531114076353, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(15, 1.78209782979214, 1.24555621183025, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(20, 1.76687313668819, 1.27531302117042, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(25, 1.74711681165555, 1.30435510149731, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(30, 1.72297921225691, 1.33246142504354, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(35, 1.69464404019836, 1.35941808571587, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(40, 1.66232694324854, 1.3850199270497, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(45, 1.6262738740288, 1.40907210357367, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(50, 1.58675921816537, 1.43139156370133, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(55, 1.54408370604896, 1.45180844286424, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(60, 1.49857212409495, 1.47016735628394, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(65, 1.45057084292266, 1.48632858154387, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(70, 1.40044518126578, 1.50016912196141, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(75, 1.34857662567621, 1.51158364266682, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(80, 1.29535992718109, 1.52048527226526, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(85, 1.24120009698909, 1.52680626398053, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(90, 1.18650932411055, 1.53049851124897, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(95, 1.13170383835029, 1.53153391383941, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(100, 1.0772007425474, 1.52990459171296, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(105, 1.02341483817079, 1.52562294499481, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(110, 0.970755468429602, 1.51872155960181, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(115, 0.919623402924157, 1.50925295924397, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(120, 0.870407787547337, 1.49728920568731, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(125, 0.82348318284936, 1.48292135032032, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(130, 0.779206713405829, 1.46625874119787, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(135, 0.737915349884074, 1.44742819083656, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(140, 0.6999233444929, 1.42657301109483, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(145, 0.665519839333536, 1.40385192248322, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(150, 0.634966665853647, 1.37943784620542, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(155, 0.608496352151928, 1.35351658812354, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(160, 0.586310353298859, 1.32628542466326, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(165, 0.568577518141987, 1.29795160142114, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(170, 0.555432804264232, 1.26873075590048, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(175, 0.5469762508752, 1.23884527637972, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(180, 0.543272217452388, 1.20852260940337, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(185, 0.5443488939267, 1.17799352877644, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(190, 0.550198086140051, 1.14749037923647, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(195, 0.56077527820786, 1.11724530816975, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(200, 0.575999971311806, 1.08748849882958, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(205, 0.595756296344449, 1.05844641850269, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(210, 0.619893895743093, 1.03034009495646, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(215, 0.648229067801635, 1.00338343428413, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(220, 0.680546164751464, 0.977781592950296, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(225, 0.716599233971196, 0.953729416426328, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(230, 0.75611388983463, 0.931409956298672, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(235, 0.798789401951043, 0.910993077135758, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(240, 0.844300983905051, 0.892634163716063, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(245, 0.89230226507734, 0.876472938456127, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(250, 0.942427926734222, 0.862632398038592, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(255, 0.994296482323787, 0.851217877333184, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(260, 1.04751318081891, 0.842316247734745, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(265, 1.10167301101091, 0.835995256019471, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(270, 1.15636378388945, 0.832303008751035, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(275, 1.21116926964971, 0.831267606160589, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(280, 1.2656723654526, 0.832896928287039, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(285, 1.31945826982921, 0.837178575005192, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(290, 1.3721176395704, 0.844079960398194, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(295, 1.42324970507584, 0.853548560756033, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(300, 1.47246532045266, 0.865512314312689, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(305, 1.51938992515064, 0.879880169679684, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(310, 1.56366639459417, 0.896542778802126, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(315, 1.60495775811593, 0.915373329163436, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(320, 1.6429497635071, 0.936228508905167, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(325, 1.67735326866646, 0.958949597516783, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(330, 1.70790644214635, 0.98336367379458, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(335, 1.73437675584807, 1.00928493187646, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(340, 1.75656275470114, 1.03651609533674, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(345, 1.77429558985801, 1.06484991857886, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(350, 1.78744030373577, 1.09407076409952, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(355, 1.7958968571248, 1.12395624362028, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(360, 1.79960089054761, 1.15427891059663, EllipseData.GraphCategory.MelaninHb)
		};

		/// <summary>       
		/// Ellipse data of the melanin / hemoglobin dispersion
		/// </summary>
		private static readonly EllipseData[] EllipseData_95Percent_MelaninHb =
		{
			new EllipseData(0, 1.88793776860573, 1.15046484576667, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(5, 1.88670968232847, 1.18528713999339, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(10, 1.8800379356509, 1.2200798565217, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(15, 1.86797330459375, 1.2545782017704, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(20, 1.8506076082842, 1.28851962250148, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(25, 1.82807301015685, 1.32164580400879, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(30, 1.80054101211021, 1.35370463604892, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(35, 1.7682211492737, 1.38445213155239, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(40, 1.73135939531877, 1.41365428351257, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(45, 1.69023629045074, 1.44108884592032, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(50, 1.64516480632847, 1.46654702519025, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(55, 1.59648796416105, 1.48983506920607, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(60, 1.54457622410925, 1.5107757418911, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(65, 1.48982466586001, 1.52920967208189, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(70, 1.43264998183153, 1.54499656643897, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(75, 1.37348730589227, 1.5580162771639, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(80, 1.31278690172953, 1.56816971639654, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(85, 1.25101073607089, 1.57537961033353, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(90, 1.18862896283849, 1.57959108732855, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(95, 1.12611634499377, 1.5807720954987, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(100, 1.06394864130467, 1.5789136466587, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(105, 1.00259898553417, 1.57402988472638, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(110, 0.942534285606595, 1.56615797807895, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(115, 0.884211670156467, 1.55535783667918, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(120, 0.828075009503514, 1.54171165612443, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(125, 0.774551537531549, 1.52532329208849, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(130, 0.724048600180634, 1.50631746991727, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(135, 0.676950555298517, 1.4848388353935, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(140, 0.633615847445327, 1.46105085389506, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(145, 0.59437427991404, 1.43513456632474, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(150, 0.559524504728275, 1.40728721127963, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(155, 0.529331749720065, 1.37772072394631, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(160, 0.504025799985907, 1.34666012314613, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(165, 0.483799249083428, 1.31434179880607, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(170, 0.46880603327812, 1.2810117128887, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(175, 0.459160259995414, 1.24692352747311, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(180, 0.454935339394268, 1.21233667423333, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(185, 0.456163425671534, 1.17751438000661, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(190, 0.462835172349103, 1.1427216634783, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(195, 0.474899803406247, 1.1082233182296, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(200, 0.4922654997158, 1.07428189749852, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(205, 0.51480009784315, 1.04115571599121, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(210, 0.542332095889786, 1.00909688395108, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(215, 0.574651958726298, 0.978349388447614, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(220, 0.611513712681235, 0.949147236487428, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(225, 0.652636817549262, 0.921712674079684, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(230, 0.697708301671525, 0.896254494809748, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(235, 0.746385143838947, 0.872966450793931, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(240, 0.798296883890754, 0.852025778108901, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(245, 0.853048442139985, 0.833591847918113, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(250, 0.910223126168469, 0.817804953561032, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(255, 0.969385802107731, 0.804785242836102, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(260, 1.03008620627047, 0.794631803603456, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(265, 1.09186237192911, 0.787421909666469, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(270, 1.15424414516151, 0.783210432671453, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(275, 1.21675676300623, 0.782029424501302, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(280, 1.27892446669533, 0.783887873341301, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(285, 1.34027412246583, 0.788771635273616, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(290, 1.4003388223934, 0.796643541921046, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(295, 1.45866143784353, 0.807443683320818, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(300, 1.51479809849649, 0.821089863875575, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(305, 1.56832157046845, 0.837478227911506, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(310, 1.61882450781937, 0.856484050082732, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(315, 1.66592255270148, 0.877962684606503, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(320, 1.70925726055467, 0.901750666104938, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(325, 1.74849882808596, 0.927666953675258, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(330, 1.78334860327172, 0.95551430872037, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(335, 1.81354135827993, 0.985080796053688, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(340, 1.83884730801409, 1.01614139685387, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(345, 1.85907385891657, 1.04845972119393, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(350, 1.87406707472188, 1.0817898071113, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(355, 1.88371284800459, 1.11587799252689, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(360, 1.88793776860573, 1.15046484576667, EllipseData.GraphCategory.MelaninHb)
		};

		/// <summary>       
		/// Ellipse data of the melanin / hemoglobin dispersion
		/// </summary>
		private static readonly EllipseData[] EllipseData_99Percent_MelaninHb =
		{
			new EllipseData(0, 2.05979507833175, 1.14304467272903, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(5, 2.05827242785917, 1.18621931260751, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(10, 2.05000042090038, 1.22935728039112, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(15, 2.03504201242311, 1.27213027009762, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(20, 2.01351104494801, 1.3142127534483, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(25, 1.98557138213831, 1.35528445733476, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(30, 1.95143566169843, 1.39503280129065, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(35, 1.91136367707263, 1.43315527641778, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(40, 1.86566040026004, 1.46936174766143, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(45, 1.81467366079358, 1.50337666191337, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(50, 1.75879149854724, 1.5349411451374, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(55, 1.69843921051829, 1.563814972557, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(60, 1.63407611406033, 1.58977839691103, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(65, 1.5661920512009, 1.61263382086301, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(70, 1.49530366064789, 1.63220730083618, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(75, 1.42195044585698, 1.64834987082916, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(80, 1.34669066908462, 1.66093867613714, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(85, 1.27009710267514, 1.66987790835041, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(90, 1.19275266991736, 1.67509953451417, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(95, 1.11524600864644, 1.6765638149004, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(100, 1.03816699135444, 1.67425960545122, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(105, 0.962102235904526, 1.66820444259184, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(110, 0.88763064101484, 1.65844440976784, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(115, 0.815318980489667, 1.64505378672227, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(120, 0.745717589728577, 1.628134484182, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(125, 0.679356177341732, 1.6078152682555, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(130, 0.61673979374751, 1.58425078044506, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(135, 0.558344987433872, 1.55762036073154, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(140, 0.504616178136612, 1.52812668268885, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(145, 0.455962274536823, 1.49599421101566, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(150, 0.41275356221893, 1.46146749322352, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(155, 0.375318885573808, 1.42480929848263, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(160, 0.343943145094399, 1.38629861778979, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(165, 0.318865129110944, 1.34622854067847, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(170, 0.300275696467596, 1.30490402463044, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(175, 0.288316323971377, 1.26263957416527, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(180, 0.28307802966825, 1.21975684727097, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(185, 0.284600680140831, 1.17658220739249, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(190, 0.292872687099621, 1.13344423960888, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(195, 0.30783109557689, 1.09067124990238, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(200, 0.329362063051992, 1.0485887665517, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(205, 0.357301725861687, 1.00751706266524, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(210, 0.391437446301566, 0.967768718709345, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(215, 0.431509430927366, 0.929646243582223, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(220, 0.477212707739963, 0.893439772338574, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(225, 0.528199447206417, 0.859424858086626, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(230, 0.584081609452755, 0.827860374862604, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(235, 0.64443389748171, 0.798986547442998, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(240, 0.708796993939673, 0.773023123088967, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(245, 0.776681056799099, 0.750167699136987, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(250, 0.84756944735211, 0.730594219163816, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(255, 0.920922662143018, 0.71445164917084, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(260, 0.99618243891538, 0.701862843862856, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(265, 1.07277600532486, 0.692923611649587, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(270, 1.15012043808263, 0.68770198548583, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(275, 1.22762709935356, 0.686237705099596, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(280, 1.30470611664556, 0.688541914548782, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(285, 1.38077087209547, 0.694597077408159, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(290, 1.45524246698516, 0.70435711023216, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(295, 1.52755412751033, 0.717747733277726, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(300, 1.59715551827142, 0.734667035818, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(305, 1.66351693065827, 0.754986251744497, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(310, 1.72613331425249, 0.778550739554938, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(315, 1.78452812056613, 0.805181159268458, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(320, 1.83825692986339, 0.834674837311152, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(325, 1.88691083346318, 0.866807308984344, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(330, 1.93011954578107, 0.901334026776485, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(335, 1.96755422242619, 0.937992221517373, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(340, 1.9989299629056, 0.976502902210209, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(345, 2.02400797888906, 1.01657297932153, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(350, 2.0425974115324, 1.05789749536956, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(355, 2.05455678402862, 1.10016194583473, EllipseData.GraphCategory.MelaninHb),
			new EllipseData(360, 2.05979507833175, 1.14304467272903, EllipseData.GraphCategory.MelaninHb)
		};
		#endregion

		#region Functions

		/// <summary>
		/// Get values of hue sphere 99%.
		/// </summary>
		///<return>
		/// Values of hue sphere
		/// </return>
		public static EllipseData[] GetNinetyNinePersentEllipseDataArrayForHueValue()
		{
			// Returns the widest HueValue table. Points 180 apart average to the same centre as
			// the narrower tables. At 0 the pair is 50.096, 6.761 and at 180 it is 41.154, 6.158,
			// which gives a midpoint of about 45.625, 6.459. The second value spans about 41.15 to
			// 50.10, compared with 42.46 to 48.79 in the 90 percent table. The array returned is
			// the shared static instance, not a copy, so any change a caller makes to it is seen
			// by every later caller.
			return EllipseData_99Percent_HueValue;
		}

		/// <summary>
		/// Get values of hue sphere 95%.
		/// </summary>
		///<return>
		/// Values of hue sphere
		/// </return>
		public static EllipseData[] GetNinetyFivePersentEllipseDataArrayForHueValue()
		{
			// Returns the middle HueValue table. Because the first argument steps by 5 from 0, the
			// point for angle a sits at index a / 5. For example, 90 is at index 18 and 360 is at
			// index 72, the last of the 73 entries. A worked check: at 0 the pair is 49.231, 6.702
			// and at 180 it is 42.019, 6.216, so the midpoint is about 45.625, 6.459, the same
			// centre as the other HueValue tables. The second value spans about 42.02 to 49.23.
			// Every call returns the same array object.
			return EllipseData_95Percent_HueValue;
		}

		/// <summary>
		/// Get values of hue sphere 90%.
		/// </summary>
		///<return>
		/// Values of hue sphere
		/// </return>
		public static EllipseData[] GetNinetyPersentEllipseDataArrayForHueValue()
		{
			// Returns the narrowest HueValue table. Its second value spans about 42.46 to 48.79
			// and its third about 5.88 to 7.04. Both ranges sit inside those of the 95 and 99
			// percent tables. A worked check on opposite points: at 90 the pair is 45.589, 6.999
			// and at 270 it is 45.661, 5.920, so the midpoint is about 45.625, 6.459. The first
			// and last entries hold identical values. The same static array is handed back on
			// every call, so callers share it.
			return EllipseData_90Percent_HueValue;
		}

		/// <summary>
		/// Get values of melanin / hemoglobin 99%.
		/// </summary>
		///<return>
		/// Values of melanin / hemoglobin 99%.
		/// </return>
		public static EllipseData[] GetNinetyNinePersentEllipseDataArrayForMelaninHb()
		{
			// Returns the widest MelaninHb table. Every entry carries the MelaninHb category. At 0
			// the pair is 2.060, 1.143 and at 180 it is 0.283, 1.220, so the midpoint is about
			// 1.171, 1.181. This centre matches the 90 and 95 percent MelaninHb tables. The second
			// value spans about 0.283 to 2.060 and the third about 0.686 to 1.677. The returned
			// array is the shared static one, so a caller that changes an element changes it for
			// every later caller.
			return EllipseData_99Percent_MelaninHb;
		}

		/// <summary>
		/// Get values of melanin / hemoglobin 95%.
		/// </summary>
		///<return>
		/// Values of melanin / hemoglobin 95%.
		/// </return>
		public static EllipseData[] GetNinetyFivePersentEllipseDataArrayForMelaninHb()
		{
			// Returns the middle MelaninHb table. Its second value spans about 0.455 to 1.888,
			// between the 90 percent range of 0.543 to 1.800 and the 99 percent range of 0.283 to
			// 2.060. A worked check: at 0 the pair is 1.888, 1.150 and at 180 it is 0.455, 1.212,
			// so the midpoint is about 1.171, 1.181. As in every table, index a / 5 holds angle a,
			// and index 72 repeats index 0. Each call returns the same instance.
			return EllipseData_95Percent_MelaninHb;
		}

		/// <summary>
		/// Get values of melanin / hemoglobin 90%.
		/// </summary>
		///<return>
		/// Values of melanin / hemoglobin 90%.
		/// </return>
		public static EllipseData[] GetNinetyPersentEllipseDataArrayForMelaninHb()
		{
			// Returns the narrowest MelaninHb table. Its second value spans about 0.543 to 1.800
			// and its third about 0.831 to 1.532. A worked check on opposite points: at 90 the
			// pair is 1.187, 1.530 and at 270 it is 1.156, 0.832, so the midpoint is about 1.171,
			// 1.181, the shared MelaninHb centre. The array returned is the static table itself,
			// not a copy, so its contents stay shared across all callers.
			return EllipseData_90Percent_MelaninHb;
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public ReliabilityEllipseData()
		{
		}

		/// <summary>
		/// Static constructor
		/// </summary>
		static ReliabilityEllipseData()
		{
		}
		#endregion
	}
}
