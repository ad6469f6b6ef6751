/*
 * Visual Studio add-in that registers one named command during UI setup, puts it on the Tools
 * command bar, and opens a ToolboxTest window when that command runs. OnConnection must run first,
 * because it stores the DTE and AddIn objects that registration and Exec use.
 */
using System;
using Extensibility;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;

namespace firstAddinX_vb
{
	[GuidAttribute("4D704B4B-0553-4AD5-94CA-097177CBCFB6"), ProgId("firstAddinX_vb.Connect")]
	public class Connect : IDTExtensibility2, IDTCommandTarget
	{
		/// <summary>
		/// Host environment, set in OnConnection; Exec passes it to each new ToolboxTest.
		/// </summary>
		private EnvDTE.DTE applicationObject;
		private EnvDTE.AddIn addInInstance;

		public Connect()
		{
		}

		public void OnBeginShutdown(ref System.Array custom)
		{
		}

		public void OnAddInsUpdate(ref Array custom)
		{
		}

		public void OnStartupComplete(ref Array custom)
		{
		}

		public void OnDisconnection(Extensibility.ext_DisconnectMode RemoveMode, ref System.Array custom)
		{
		}

		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			applicationObject = (EnvDTE.DTE)application;
			addInInstance = (EnvDTE.AddIn)addInInst;
			// The command is registered only in UI-setup mode, not on every connection.
			if (connectMode == Extensibility.ext_ConnectMode.ext_cm_UISetup)
			{
				object[] contextGUIDS = null;
				try
				{
					// The status argument adds the Supported and Enabled flags; these are separate
					// bits, so adding them gives the same value as OR-ing them.
					Command command = applicationObject.Commands.AddNamedCommand(addInInstance, "firstAddinX_vb", "firstAddinX_vb", "Executes the command for firstAddinX_vb", true, 59, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled);
					// Any exception during registration is swallowed, so the connection still
					// completes.
					command.AddControl(((Microsoft.Office.Core.CommandBars)applicationObject.CommandBars)["Tools"], 1);
				}
				catch (System.Exception)
				{
				}
			}
		}

		public void Exec(string cmdName, EnvDTE.vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
		{
			handled = false;
			if (executeOption == EnvDTE.vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				// The full command name is the ProgId followed by the short command name.
				if (cmdName == "firstAddinX_vb.Connect.firstAddinX_vb")
				{
					handled = true;
					new ToolboxTest(applicationObject).Show();
					return;
				}
			}
		}

		public void QueryStatus(string cmdName, EnvDTE.vsCommandStatusTextWanted neededText, ref EnvDTE.vsCommandStatus statusOption, ref object commandText)
		{
			// Status is set only when no text is requested; otherwise statusOption is left
			// unchanged.
			if (neededText == EnvDTE.vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
				if (cmdName == "firstAddinX_vb.Connect.firstAddinX_vb")
				{
					statusOption = EnvDTE.vsCommandStatus.vsCommandStatusEnabled | EnvDTE.vsCommandStatus.vsCommandStatusSupported;
				}
				else
				{
					statusOption = EnvDTE.vsCommandStatus.vsCommandStatusUnsupported;
				}
				return;
			}
		}
	}
}
