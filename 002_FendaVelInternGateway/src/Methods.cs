/*
 * Gives an in-process gateway over an order administration. The static constructor enables TLS 1.2
 * and builds the shared dependency container once, and each instance then resolves its services
 * from that container. The order methods read sales and purchase orders from the database of the
 * session's open administration (modGWaySupport.varSessie) and copy them into or out of gateway
 * objects. Failures are recorded in modGWaySupport.varErrorMessage and varErrorCode and then
 * raised again through the VB Err object. Login picks one of two login paths and then copies two
 * remote feature flags into local storage.
 */
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using FendaVel.Business.Interfaces;
using FendaVel.Business.Interfaces.Authentication.Services;
using FendaVel.Business.Interfaces.LocalFeatureFlags;
using FendaVel.Business.Interfaces.Support;
using FendaVel.Desktop.DependencyConfiguration;
using FendaVel.Infrastructure.Logging.Interfaces;
using FendaVel.ServiceGateways.Interfaces;
using FendaVel.ServiceGateways.Interfaces.Administratie;
using FendaVel.ServiceGateways.Interfaces.Auth0;
using FendaVel.ServiceGateways.Interfaces.OnlineSession;
using FendaVel.Shared.Infrastructure.DependencyInjection.Interfaces.Containers;
using FendaVel.Shared.ServiceProxies;
using FendaVel.Shared.ServiceProxies.AuthService;
using FendaVel.Shared.ServiceProxies.Session;
using FendaVel.Views.Interfaces.Web;
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ssBasis;
using ssDbRecordTree;
using ssDbToegang;
using ssInkoop;
using ssMethods;
using ssVerkoop;
namespace BraveNor
{
	[Serializable]
	public partial class clsGWayFendaVel : GWayBase, IDisposable
	{
		/// <summary>
		/// Runs once, before the type is first used. The instance constructor reads
		/// DependencyRoot.RootContainer, so it relies on the container being configured here first.
		/// </summary>
		static clsGWayFendaVel()
		{
			// OR-ing adds TLS 1.2 to the protocols already enabled instead of replacing them.
			System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol | System.Net.SecurityProtocolType.Tls12;
			// Must come before the Resolve call below, which goes through the container configured
			// here.
			DependencyRoot.Initialize((IConfigureDependencyContainer)(object)new DependencyContainerConfiguration());
			((IServiceGateways)DependencyRoot.RootContainer.Resolve<IServiceGateways>()).Initialize();
			System.Diagnostics.Trace.WriteLine("BraveNor.clsGwayFendaVel static constructor");
		}
		/// <summary>
		/// Clears the shared error state and the order variables, loads the sales order by its ID
		/// into a clsOrder bound to the session's administration, and returns a new
		/// clsGWayVerkoopOrder filled from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public clsGWayVerkoopOrder mtdGWayVerkoopOrderByIDGet(int parOrderId)
		{
			clsGWayVerkoopOrder result;
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				mtdClearOrderVariables();
				clsOrder clsOrder = new clsOrder();
				((clsOrderBasis)clsOrder).mtdInit(modGWaySupport.varSessie.prpAdministratieGet);
				clsOrder.mtdLaad(parOrderId, false);
				clsGWayVerkoopOrder clsGWayVerkoopOrder = new clsGWayVerkoopOrder();
				clsGWayVerkoopOrder.mtdCopyFromOrder(clsOrder);
				result = clsGWayVerkoopOrder;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				// Raise throws, so the caller gets the error with the same number and this
				// method's name as source, while the two shared fields keep the message and code.
				Information.Err().Raise(Information.Err().Number, "mtdGWayVerkoopOrderByIDGet", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
				result = default(clsGWayVerkoopOrder);
				return result;
			}
			return result;
		}
		/// <summary>
		/// Finds the sales order ID by order number, narrowed by backorder sequence number when one
		/// is given, and passes it to mtdGWayVerkoopOrderByIDGet. That method clears the error and
		/// order state a second time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public clsGWayVerkoopOrder mtdGWayVerkoopOrderByNummerGet(int parOrderNummer, [Optional][DefaultParameterValue("(Missing Value)\u000b\f")] object parBackOrderVolgNummer)
		{
			// Prepares the optional argument before IsMissing6 is used below, so an omitted
			// backorder number can be told apart from a supplied one.
			VB6VariantMethods.FixOptionalParameter6(ref parBackOrderVolgNummer);
			clsGWayVerkoopOrder result;
			string text = "";
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				mtdClearOrderVariables();
				text = $" SELECT fldVerkoopOrderID  FROM   tblVerkoopOrder  WHERE  fldOrdernummer = {parOrderNummer}";
				// Example: number 1234 with backorder 2 gives "... WHERE fldOrdernummer = 1234 AND
				// fldBackorderVolgnummer = 2". Without it, only the number filter is used.
				if (!VB6VariantMethods.IsMissing6(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer)))
				{
					text = $"{text} AND    fldBackorderVolgnummer = {Conv.AsInt32(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer))}";
				}
				// The first field of the query result is converted to an int and used as the order
				// ID for the lookup below.
				int num = Conversions.ToInteger(modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet.mtdFieldValueGet(text, 0, "(Missing Value)\u000b\f"));
				result = mtdGWayVerkoopOrderByIDGet(num);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				Information.Err().Raise(Information.Err().Number, "mtdGWayVerkoopOrderByNummerGet", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
				result = default(clsGWayVerkoopOrder);
				return result;
			}
			return result;
		}
		/// <summary>
		/// Refuses orders whose prpMagGewijzigd is false. Otherwise it reloads the stored order by
		/// ID, applies the direct-debit mandate fields from the gateway object, derives the mandate
		/// kind, binds a new auto-fill helper to the order and then copies the gateway data into
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public void mtdGWayVerkoopOrderOpslaan(clsGWayVerkoopOrder parVerkoopOrder)
		{
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				if (!parVerkoopOrder.prpMagGewijzigd)
				{
					// This error is raised inside the try, so the catch below records code 1 and
					// the message and then raises it again under this method's name.
					Information.Err().Raise(1, "mtdGWayVerkoopOrderOpslaan", "Deze verkooporder mag niet worden gewijzigd.", null, null);
				}
				else
				{
					clsOrder clsOrder = new clsOrder();
					clsOrderBasis clsOrderBasis = (clsOrderBasis)(object)clsOrder;
					clsOrderBasis.mtdInit(modGWaySupport.varSessie.prpAdministratieGet);
					clsOrder.mtdLaad(parVerkoopOrder.prpOrderIDGet, false);
					clsOrderBasis.prpIncassoMachtigingIDDoorlopendSet = (int?)parVerkoopOrder.prpDoorlopendeMachtigingId;
					clsOrderBasis.prpIncassoMachtigingIDEenmaligSet = (int?)parVerkoopOrder.prpEenmaligeMachtigingId;
					clsOrderBasis.prpIncassoMachtigingsOmschrijvingSet = Conversions.ToString(parVerkoopOrder.prpEenmaligeMachtigingsOmschrijving);
					clsOrderBasis.prpIncassoMachtigingAfsluitDatumSet = (DateTime?)parVerkoopOrder.prpEenmaligeMachtigingsDatum;
					clsOrderBasis.prpIncassoMachtigingsKenmerkSet = Conversions.ToString(parVerkoopOrder.prpEenmaligeMachtigingsKenmerk);
					// The kind is chosen in order: a positive continuous mandate ID wins, then a
					// non-empty kenmerk (read back from the value set just above), and otherwise
					// no mandate. Example: ID 0 with kenmerk "ABC" gives eenmalig.
					if (Conv.AsInt32(RuntimeHelpers.GetObjectValue(parVerkoopOrder.prpDoorlopendeMachtigingId)) > 0)
					{
						clsOrderBasis.prpIncassoMachtigingSoortSet = enmMachtigingSoort.encmsDoorlopend;
					}
					else if (Operators.CompareString(clsOrderBasis.prpIncassoMachtigingsKenmerkGet, "", false) != 0)
					{
						clsOrderBasis.prpIncassoMachtigingSoortSet = enmMachtigingSoort.encmsEenmalig;
					}
					else
					{
						clsOrderBasis.prpIncassoMachtigingSoortSet = enmMachtigingSoort.encmsGeenMachtiging;
					}
					// varOrderAutomatischVullen is an instance field. Each call replaces it, and
					// it keeps its reference to this order after the method returns. It is bound
					// to the order before mtdCopyToOrder runs.
					varOrderAutomatischVullen = new clsOrderAutomatischVullen();
					varOrderAutomatischVullen.mtdInit(modGWaySupport.varSessie.prpAdministratieGet);
					varOrderAutomatischVullen.prpActiefLet = true;
					varOrderAutomatischVullen.prpOrderLet = clsOrderBasis;
					parVerkoopOrder.mtdCopyToOrder(clsOrder);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				Information.Err().Raise(Information.Err().Number, "mtdGWayVerkoopOrderOpslaan", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Wraps the COM-facing variant below and converts its 1-based array into a plain int[] for
		/// .NET callers.
		/// </summary>
		public int[] mtdGWayOrderIDsMetRelatieSoortEnCodeGet(enmGWayRelatieSoort parRelatieSoort, int parRelatieCode)
		{
			return modGWaySupport.ConvertArrayToIntArray(mtdGWayOrderIDsMetRelatieSoortEnCodeGetVB6(parRelatieSoort, parRelatieCode));
		}
		/// <summary>
		/// Returns the distinct order IDs for a relation code as a 1-based int array. Klant selects
		/// sales orders joined on the shipping relation, and every other relation kind selects
		/// purchase orders joined on the supplier relation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
		public Array mtdGWayOrderIDsMetRelatieSoortEnCodeGetVB6(enmGWayRelatieSoort parRelatieSoort, int parRelatieCode)
		{
			Array result;
			clsRecordset clsRecordset = default(clsRecordset);
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				string sqlSelect;
				string text;
				if (parRelatieSoort == enmGWayRelatieSoort.encGWayRSKlant)
				{
					sqlSelect = $" SELECT DISTINCT tblVerkoopOrder.fldVerkoopOrderID AS fldVerkoopOrderID \r\n FROM   (tblVerkoopOrder INNER JOIN tblRelatie ON tblVerkoopOrder.fldVerzendRelatieID = tblRelatie.fldRelatieID) \r\n" + $" WHERE  tblRelatie.fldRelatiecode = {parRelatieCode}\r\n" + $" AND    tblRelatie.{mtdSQLRelatieSoort(enmGWayRelatieSoort.encGWayRSKlant)}";
					text = "fldVerkoopOrderID";
				}
				else
				{
					sqlSelect = $" SELECT DISTINCT tblInkoopOrder.fldInkoopOrderID AS fldInkoopOrderID \r\n FROM   (tblInkoopOrder INNER JOIN tblRelatie ON tblInkoopOrder.fldLeverancierRelatieID = tblRelatie.fldRelatieID) \r\n" + $" WHERE  tblRelatie.fldRelatiecode = {parRelatieCode}\r\n" + $" AND    tblRelatie.{mtdSQLRelatieSoort(enmGWayRelatieSoort.encGWayRSLeverancier)}";
					text = "fldInkoopOrderID";
				}
				clsRecordset = modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet.mtdRecordsetCreate(sqlSelect);
				int[] array = null;
				Array result2;
				if (clsRecordset.prpRecordsetEmpty)
				{
					// The lengths array new int[1] holds a single 0, so an empty result gives a
					// zero-length array whose lower bound is 1, not an array holding 0.
					result2 = Array.CreateInstance(typeof(int), new int[1], new int[1]
					{
						1
					});
				}
				else
				{
					// The buffer starts with 101 slots and doubles when full. Example: on the
					// 100th row num becomes 200 and the buffer grows to 201 slots, keeping the
					// rows read so far.
					int num = 100;
					array = (int[])Utils.CopyArray(array, new int[num + 1]);
					int num2 = 0;
					while (!clsRecordset.prpRecordsetEnd)
					{
						num2++;
						if (num <= num2)
						{
							// checked makes an overflowing capacity throw, and the catch below
							// turns that into a raised error.
							num = checked(num + num);
							array = (int[])Utils.CopyArray(array, new int[num + 1]);
						}
						// Row n is stored at index n-1, so the buffer fills from index 0.
						array[num2 - 1] = Conversions.ToInteger(clsRecordset.mtdRsFieldValueGet(text));
						clsRecordset.mtdMoveNext();
					}
					// Trims the buffer to exactly the number of rows read before it is copied into
					// the 1-based result.
					array = (int[])Utils.CopyArray(array, new int[num2 - 1 + 1]);
					result2 = Array.CreateInstance(typeof(int), new int[1]
					{
						array.Length
					}, new int[1]
					{
						1
					});
					// Array.Copy starts at the destination's lower bound, so element 0 of the
					// buffer lands at index 1.
					Array.Copy(array, result2, array.Length);
				}
				result = result2;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				// Unlike the other methods, this one raises with number 1 and puts the previous
				// Source and a line break in front of the name. The original number stays only in
				// varErrorCode.
				Information.Err().Raise(1, $"{Information.Err().Source}\r\n" + "mtdGWayVerkoopOrderIDsMetRelatiecodeGet", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
				result = default(Array);
				return result;
			}
			finally
			{
				// Releases the recordset on every path, including after the raise in the catch.
				VB6SpecialMethods.SetNothing6<clsRecordset>(ref clsRecordset);
			}
			return result;
		}
		/// <summary>
		/// Returns the ID of the sales order with this number, or 0 when none exists. Because of
		/// ORDER BY fldDatum DESC, the row with the latest date is taken when several orders share
		/// the number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public int mtdGWayVerkoopOrderNummerToOrderID(int parOrderNummer)
		{
			clsRecordset clsRecordset = default(clsRecordset);
			int result;
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				string sqlSelect = " SELECT tblVerkoopOrder.fldVerkoopOrderID AS fldVerkoopOrderID \r\n" + " FROM   tblVerkoopOrder\r\n" + $" WHERE  fldOrderNummer  = {parOrderNummer}\r\n" + " ORDER BY fldDatum DESC";
				string fieldName = "fldVerkoopOrderID";
				clsRecordset = modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet.mtdRecordsetCreate(sqlSelect);
				if (clsRecordset.prpRecordsetEmpty)
				{
					result = 0;
				}
				else
				{
					result = Conversions.ToInteger(clsRecordset.mtdRsFieldValueGet(fieldName));
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				result = 0;
				// result is set to 0 before raising, but Raise throws, so callers see the error
				// rather than the 0.
				Information.Err().Raise(1, $"{Information.Err().Source}\r\n" + "mtdGWayVerkoopOrderNummerToOrderID", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
				return result;
			}
			finally
			{
				VB6SpecialMethods.SetNothing6<clsRecordset>(ref clsRecordset);
			}
			return result;
		}
		/// <summary>
		/// Reads the purchase order by ID through a clsInkOrder built from the administration's
		/// database and settings, and returns a clsGWayInkoopOrder filled from it. Errors follow
		/// the same record-and-raise pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public clsGWayInkoopOrder mtdGWayInkoopOrderByIDGet(int parOrderId)
		{
			clsGWayInkoopOrder result;
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				mtdClearOrderVariables();
				clsGWayInkoopOrder clsGWayInkoopOrder = new clsGWayInkoopOrder();
				clsInkOrder clsInkOrder = new clsInkOrder(modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet, modGWaySupport.varSessie.prpAdministratieGet.prpInstellingenGet);
				clsInkOrder.mtdDbRead(parOrderId);
				clsGWayInkoopOrder.mtdCopyFromOrder(clsInkOrder);
				result = clsGWayInkoopOrder;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				Information.Err().Raise(Information.Err().Number, "mtdGWayInkoopOrderByIDGet", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
				result = default(clsGWayInkoopOrder);
				return result;
			}
			return result;
		}
		/// <summary>
		/// Purchase-order version of the lookup by number: it builds the same query on
		/// tblInkoopOrder, adding the backorder filter only when supplied, and delegates to
		/// mtdGWayInkoopOrderByIDGet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public clsGWayInkoopOrder mtdGWayInkoopOrderByNummerGet(int parOrderNummer, [Optional][DefaultParameterValue("(Missing Value)\u000b\f")] object parBackOrderVolgNummer)
		{
			VB6VariantMethods.FixOptionalParameter6(ref parBackOrderVolgNummer);
			clsGWayInkoopOrder result;
			string text = "";
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				mtdClearOrderVariables();
				text = $" SELECT fldInkoopOrderID  FROM   tblInkoopOrder  WHERE  fldOrdernummer = {parOrderNummer}";
				if (!VB6VariantMethods.IsMissing6(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer)))
				{
					text = $"{text} AND    fldBackorderVolgnummer = {Conv.AsInt32(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer))}";
				}
				int num = Conversions.ToInteger(modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet.mtdFieldValueGet(text, 0, "(Missing Value)\u000b\f"));
				result = mtdGWayInkoopOrderByIDGet(num);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				Information.Err().Raise(Information.Err().Number, "mtdGWayInkoopOrderByNummerGet", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
				result = default(clsGWayInkoopOrder);
				return result;
			}
			return result;
		}
		/// <summary>
		/// Refuses orders whose prpMagGewijzigd is false. Otherwise it rereads the stored purchase
		/// order and copies the gateway object into it, with no mandate handling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public void mtdGWayInkoopOrderOpslaan(clsGWayInkoopOrder parInkoopOrder)
		{
			try
			{
				modGWaySupport.mtdGWayErrClean(true);
				if (!parInkoopOrder.prpMagGewijzigd)
				{
					Information.Err().Raise(1, "mtdGWayInkoopOrderOpslaan", "Deze inkooporder mag niet worden gewijzigd.", null, null);
				}
				else
				{
					clsInkOrder clsInkOrder = new clsInkOrder(modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet, modGWaySupport.varSessie.prpAdministratieGet.prpInstellingenGet);
					clsInkOrder.mtdDbRead(parInkoopOrder.prpOrderIDGet);
					parInkoopOrder.mtdCopyToOrder(clsInkOrder);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				modGWaySupport.varErrorMessage = Information.Err().Description;
				modGWaySupport.varErrorCode = Information.Err().Number;
				Information.Err().Raise(Information.Err().Number, "mtdGWayInkoopOrderOpslaan", Information.Err().Description, null, null);
				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Has no error handler, so database errors and the not-found error reach the caller
		/// directly. A result of 0 raises error 1. Example: number 500 with backorder 3 gives "Er
		/// is geen verkooporder gevonden met nummer 500(3).".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		private int mtdVerkoopOrderID(int parVerkoopOrderNummer, [Optional][DefaultParameterValue("(Missing Value)\u000b\f")] object parBackOrderVolgNummer)
		{
			VB6VariantMethods.FixOptionalParameter6(ref parBackOrderVolgNummer);
			string text = " SELECT fldVerkoopOrderID \r\n" + " FROM   tblVerkoopOrder \r\n" + $" WHERE  fldOrderNummer = {parVerkoopOrderNummer}";
			if (!VB6VariantMethods.IsMissing6(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer)))
			{
				text = $"{text}\r\n AND    fldBackOrderVolgNummer = {Conv.AsInt32(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer))}";
			}
			int num = Conversions.ToInteger(modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet.mtdFieldValueGet(text, 0, "(Missing Value)\u000b\f"));
			if (num == 0)
			{
				Information.Err().Raise(1, null, $"Er is geen verkooporder gevonden met nummer {parVerkoopOrderNummer}" + Interaction.IIf(VB6VariantMethods.IsMissing6(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer)), "", $"({Conv.AsInt32(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer))})") + ".", null, null);
			}
			return num;
		}
		/// <summary>
		/// Purchase-order counterpart of mtdVerkoopOrderID, with the same query shape and the same
		/// error 1 when no ID is found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		private int mtdInkoopOrderID(int parInkoopOrderNummer, [Optional][DefaultParameterValue("(Missing Value)\u000b\f")] object parBackOrderVolgNummer)
		{
			VB6VariantMethods.FixOptionalParameter6(ref parBackOrderVolgNummer);
			string text = " SELECT fldInkoopOrderID \r\n" + " FROM   tblInkoopOrder \r\n" + $" WHERE  fldOrderNummer = {parInkoopOrderNummer}";
			if (!VB6VariantMethods.IsMissing6(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer)))
			{
				text = $"{text}\r\n AND    fldBackOrderVolgNummer = {Conv.AsInt32(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer))}";
			}
			int num = Conversions.ToInteger(modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet.mtdFieldValueGet(text, 0, "(Missing Value)\u000b\f"));
			if (num == 0)
			{
				Information.Err().Raise(1, null, $"Er is geen Inkooporder gevonden met nummer {parInkoopOrderNummer}" + Interaction.IIf(VB6VariantMethods.IsMissing6(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer)), "", $"({Conv.AsInt32(RuntimeHelpers.GetObjectValue(parBackOrderVolgNummer))})") + ".", null, null);
			}
			return num;
		}

		/// <summary>
		/// Throws InvalidOperationException instead of using Err when the session has no database
		/// open. Otherwise it hands the database and settings to AuditFileWriter.
		/// </summary>
		public void AuditfileMaken(AuditFileSettings settings)
		{
			var db = modGWaySupport.varSessie.prpAdministratieGet.prpDatabaseGet;
			if (db is null)
			{
				throw new InvalidOperationException("Om deze methode te kunnen gebruiken moet een administratie zijn geopend.");
			}
			var writer = new AuditFileWriter();
			writer.WriteFile(db, settings);
		}

		/// <summary>
		/// Sets unloadVb6Runtime so that Dispose later runs Class_Terminate_VB6. It subscribes the
		/// handler to first-chance exceptions of the whole AppDomain before _container is assigned,
		/// so exceptions raised during VB6 initialization are traced without the logger.
		/// </summary>
		public clsGWayFendaVel()
		{
			varGWayAdmiFolder = "";
			varGWayJournaalPostOmschrijving = "";
			unloadVb6Runtime = true;
			AppDomain.CurrentDomain.FirstChanceException += FirstChanceHandler;
			System.Diagnostics.Trace.WriteLine("BraveNor.clsGwayFendaVel constructor");
			Class_Initialize_VB6();
			_container = DependencyRoot.RootContainer;
			_onlineSession = _container.Resolve<IOnlineSession>();
			_checkFeatureFlags = _container.Resolve<ICheckFeatureFlags>();
			_localFeatureFlags = _container.Resolve<ILocalFeatureFlagsService>();

			_administratieGateway = _container.Resolve<IAdministratieGatewayProxy>();
			_grootboekController = _container.Resolve<IGrootboekController>();
			_loginType = _container.Resolve<ILoginType>();
			// The Auth0-only services are resolved only on this path. Otherwise those fields are
			// not assigned here, and Login uses them only in its IsAuth0 branch.
			if (_loginType.IsAuth0)
			{
				_auth0ApiLoginService = _container.Resolve<IAuth0ApiLoginService>();
				_loginEnvironmentService = _container.Resolve<ILoginEnvironmentService>();
				_gatewayTokenRefresher = _container.Resolve<IGatewayTokenRefresher>();
				_webViewInitializer = _container.Resolve<IWebViewInitializer>();
				_webViewInitializer.InitializeNext();
			}
		}

		/// <summary>
		/// Logs every first-chance exception in the AppDomain, including ones the gateway methods
		/// catch themselves. It falls back to Trace when the container is not set yet or no logger
		/// resolves.
		/// </summary>
		public void FirstChanceHandler(object source, FirstChanceExceptionEventArgs e)
		{
			if (_container != null)
			{
				ILogger logger = _container.Resolve<ILogger>();

				if (logger != null)
				{
					logger.Error("FirstChanceException event raised in {0}: {1} : {2}", AppDomain.CurrentDomain.FriendlyName, e.Exception.Message, e.Exception.StackTrace);
					return;
				}
			}

			Trace.TraceError("FirstChanceException event raised in {0}: {1} : {2}", AppDomain.CurrentDomain.FriendlyName, e.Exception.Message, e.Exception.StackTrace);
		}

		/// <summary>
		/// The finalizer is suppressed after the shared cleanup runs.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleanup depends only on unloadVb6Runtime, not on disposing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (unloadVb6Runtime)
			{
				Class_Terminate_VB6();
			}
		}

		/// <summary>
		/// Logs in through Auth0 or through the online session, then mirrors two remote feature
		/// flags into local storage whatever the login outcome. The device ID and installation type
		/// are computed on both paths, but only the online-session path uses them.
		/// </summary>
		public LoginResult Login(string username, string password, bool logOtherDevicesOut = true)
		{
			string compatibilityVersion = typeof(modGWaySupport).Assembly.GetName().Version.ToString();
			string text = GetDeviceId();
			// .Result blocks until the task finishes and wraps any failure in an
			// AggregateException.
			InstallationType installation = GetInstallationType().Result;
			FendaVel.ServiceGateways.Interfaces.OnlineSession.LoginResult loginResult;
			string empty = string.Empty;
			bool hasLoggedIn = false;

			if (_loginType.IsAuth0)
			{
				_loginEnvironmentService.SetCurrentEnvironment();
				loginResult = _auth0ApiLoginService.Login(username, password);
				if (loginResult.Status == FendaVel.ServiceGateways.Interfaces.OnlineSession.LoginStatus.Success)
				{
					hasLoggedIn = true;
					_gatewayTokenRefresher.Start();
				}
				else
				{
					// On the Auth0 path the error message is taken only on failure, so a
					// successful login returns an empty message.
					empty = loginResult.ErrorMessage;
				}
			}
			else
			{
				loginResult = _onlineSession.Login(username, password, ApplicationType.ClassicGateway, compatibilityVersion, text, logOtherDevicesOut, installation);
				empty = loginResult.ErrorMessage;
				if (loginResult.Status == FendaVel.ServiceGateways.Interfaces.OnlineSession.LoginStatus.Success)
				{
					hasLoggedIn = true;
					// Licence data and the device ID are stored only after a successful
					// online-session login.
					PersistLicence(loginResult.LicenceName, loginResult.LicenceCode, loginResult.AccountFlag);
					PersistDeviceId();
				}
			}

			// An enabled flag is stored locally as true under its enum name, and a disabled one is
			// removed. The same applies to the second flag.
			if (_checkFeatureFlags.IsFeatureFlagEnabled(FeatureFlag.Use_Classic_Auth0))
			{
				_localFeatureFlags.SetFeatureFlag(FeatureFlag.Use_Classic_Auth0.ToString(), true);
			}
			else
			{
				_localFeatureFlags.RemoveFeatureFlag(FeatureFlag.Use_Classic_Auth0.ToString());
			}

			if (_checkFeatureFlags.IsFeatureFlagEnabled(FeatureFlag.Classic_Accountantportaal_Toegang))
			{
				_localFeatureFlags.SetFeatureFlag(FeatureFlag.Classic_Accountantportaal_Toegang.ToString(), true);
			}
			else
			{
				_localFeatureFlags.RemoveFeatureFlag(FeatureFlag.Classic_Accountantportaal_Toegang.ToString());
			}

			FendaVel.Shared.ServiceProxies.Session.IProvideLoggedInUser onlineSession = _onlineSession;

			// Success needs both the chosen login path and the online session to report a
			// logged-in user, so an Auth0 login also depends on IsAnUserLoggedIn.
			return new LoginResult(hasLoggedIn && onlineSession.IsAnUserLoggedIn, empty);
		}
	}
}
