// Stand-in for Visual Studio, the host of the add-in.
using System;
using System.Collections;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using EnvDTE;
using firstAddinX_vb;
using Extensibility;
using Microsoft.Office.Core;

public class Stub<T> : RealProxy
{
	private Func<IMethodCallMessage, object> answer;

	private Stub() : base(typeof(T))
	{
	}

	public static T Make(Func<IMethodCallMessage, object> answer)
	{
		return (T)new Stub<T> { answer = answer }.GetTransparentProxy();
	}

	public override IMessage Invoke(IMessage message)
	{
		return new ReturnMessage(answer((IMethodCallMessage)message), null, 0, null, (IMethodCallMessage)message);
	}
}

public class Host
{
	public CommandBars CommandBars = new CommandBars { { "Tools", new CommandBar() } };
	private Connect connect = new Connect();
	private Hashtable commands = new Hashtable();
	private ArrayList tabs = new ArrayList();
	private object varIn;
	private bool handled;

	private object AddNamedCommand(IMethodCallMessage call)
	{
		string fullName = ((AddIn)call.Args[0]).ProgID + "." + call.Args[1];
		commands.Add(fullName, null);
		return Stub<Command>.Make(add =>
		{
			((CommandBar)add.Args[0]).Insert((int)add.Args[1] - 1, fullName);
			return null;
		});
	}

	public void OnConnection(ext_ConnectMode connectMode)
	{
		Array custom = null;
		// Unlike Visual Studio, only the CommandBars and Commands getters are told apart: every
		// other DTE call gives Windows, any window key gives the toolbox, any ToolBoxTabs call
		// other than Add gives the enumerator, and a ToolBoxTab answers its name to every member.
		connect.OnConnection(Stub<DTE>.Make(call => call.MethodName == "get_CommandBars" ? CommandBars
			: call.MethodName == "get_Commands" ? Stub<Commands>.Make(AddNamedCommand)
			: (object)Stub<Windows>.Make(item => Stub<Window>.Make(get => Stub<ToolBox>.Make(box => Stub<ToolBoxTabs>.Make(
				tab => tab.MethodName == "Add" ? tabs[tabs.Add(Stub<ToolBoxTab>.Make(name => tab.Args[0]))] : tabs.GetEnumerator()))))),
			connectMode, Stub<AddIn>.Make(call => System.Runtime.InteropServices.Marshal.GenerateProgIdForType(typeof(Connect))), ref custom);
	}

	public vsCommandStatus QueryStatus(string name, vsCommandStatusTextWanted neededText = default)
	{
		vsCommandStatus status = 0;
		connect.QueryStatus(name, neededText, ref status, ref varIn);
		return status;
	}

	public bool Exec(string name, vsCommandExecOption executeOption = default)
	{
		connect.Exec(name, executeOption, ref varIn, ref varIn, ref handled);
		return handled;
	}

	public void Start()
	{
		OnConnection(ext_ConnectMode.ext_cm_UISetup);
		string name = CommandBars["Tools"][0];
		Console.WriteLine(name + ": " + QueryStatus(name));
		Exec(name);
	}

	public static void Main()
	{
		new Host().Start();
		Application.Run(Application.OpenForms[0]);
	}
}
