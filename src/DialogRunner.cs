/*
 * Shows the form given to SetDialog modally and, only when it closes with OK, has it collect the
 * credentials before returning the result.
 */
using System.Windows.Forms;

internal class DialogRunner : IDialogResultProvider
{
	internal CredentialsForm dialog;

	internal EfpTransactionWorkflow model;

	internal DialogRunner(EfpTransactionWorkflow workflow)
	{
		model = workflow;
	}

	public void SetDialog(CredentialsForm form)
	{
		dialog = form;
	}

	public DialogResult GetDialogResult()
	{
		DialogResult result = dialog.ShowDialog();
		if (result == DialogResult.OK)
		{
			dialog.CollectCredentials();
		}
		return result;
	}
}
