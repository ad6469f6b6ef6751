using System.Windows.Forms;
using Xunit;
using static EnvDTE.vsCommandStatus;
using static Extensibility.ext_ConnectMode;

public class ConnectTests : Host
{
	/// <summary>
	/// The full name Host builds: the ProgID of Connect, a dot, then the command name.
	/// </summary>
	private const string Name = "firstAddinX_vb.Connect.firstAddinX_vb";

	[Fact]
	public void UISetupDocksTheCommandOnce()
	{
		OnConnection(ext_cm_Startup);
		Assert.Empty(CommandBars["Tools"]);
		OnConnection(ext_cm_UISetup);
		OnConnection(ext_cm_UISetup);
		Assert.Equal(new[] { Name }, CommandBars["Tools"]);
	}

	[Fact]
	public void QueryStatusSupportsOnlyTheCommand()
	{
		Assert.Equal(vsCommandStatusEnabled | vsCommandStatusSupported, QueryStatus(Name));
		Assert.Equal(vsCommandStatusUnsupported, QueryStatus("Other") | QueryStatus(Name, EnvDTE.vsCommandStatusTextWanted.vsCommandStatusTextWantedName));
	}

	[Fact]
	public void ExecOpensToolboxTest()
	{
		OnConnection(ext_cm_UISetup);
		Assert.False(Exec("Other") || Exec(Name, EnvDTE.vsCommandExecOption.vsCommandExecOptionShowHelp));
		Assert.True(Exec(Name));
		Assert.IsType<firstAddinX_vb.ToolboxTest>(Application.OpenForms[0]).Close();
	}

	[Fact]
	public void ToolboxTestAddsTabs()
	{
		Start();
		Form form = Application.OpenForms[0];
		foreach (string tabName in new[] { "Data", "Controls" })
		{
			// Controls[1] is the text box and Controls[2] the button, following ToolboxTest's
			// AddRange order.
			form.Controls[1].Text = tabName;
			((Button)form.Controls[2]).PerformClick();
		}
		Assert.Equal<object>(new[] { "Data", "Controls" }, ((ListBox)form.Controls[0]).Items);
		form.Close();
	}
}
