/*
 * Declares the callback signatures for work and thumbnail session completion, thread completion,
 * thumbnail progress, and drops onto the FTP tree and local views; the drop callbacks that take
 * one also receive the dragged IDataObject.
 */
using System.Data;
using System.Windows.Forms;

namespace PrireMex
{
	public delegate void DelegateCreateWorkSessionFinished(string ftpSessionId, DataRow workRow);

	public delegate void DelegateFtpTreeDrop(string ftpPath, IDataObject sender);

	public delegate void DelegateLocalListViewDrop(string folderName);

	public delegate void DelegateLocalServerViewDrop(string folderName, IDataObject sender);

	public delegate void DelegateThreadFinished();

	public delegate void DelegateThumbNailProgressUpdate(bool isProgress);

	public delegate void DelegateThumbnailSessionComplete();

	public delegate void DelegateWorkSessionComplete();
}
