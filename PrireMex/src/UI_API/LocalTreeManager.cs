/*
 * Three IComparer implementations order Infragistics tree nodes for sorting. The local-drive
 * comparer sorts drives by key and folders by text. The FTP comparer sorts every node by text. The
 * site-map comparer places group nodes ahead of site nodes and then sorts by text. Text sorting
 * first adds one of two prefix constants, chosen by CommonFunc.IsEnglish, so names of the same
 * kind group together. Any exception makes the pair compare as equal (0).
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using USER_API;

namespace UI_API
{
	/// <summary>
	/// TreeView 비교자 
	/// </summary>
	internal class TreeViewUserSort : IComparer
	{
		#region IComparer 멤버
		
		public int Compare(object x, object y)
		{
			try
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode xNode = x as Infragistics.Win.UltraWinTree.UltraTreeNode;
				Infragistics.Win.UltraWinTree.UltraTreeNode yNode = y as  Infragistics.Win.UltraWinTree.UltraTreeNode;

				// The drive type is read from Override.Tag. A node without one fails the cast and
				// ends in the catch.
				DriveType xDrvType = (DriveType)xNode.Override.Tag;
				DriveType yDrvType = (DriveType)yNode.Override.Tag;

				// Drive Sort Check 
				switch(xDrvType)
				{
					// Only x's type is tested here, so when x is a drive the pair compares by Key
					// whatever y is.
					case DriveType.Fixed:
					case DriveType.CDRom:
					case DriveType.Removable:
					{
						return string.Compare(xNode.Key, yNode.Key);
					}
				}

				// 폴더인 경우의 Sort 처리 
				if(xDrvType == DriveType.Folder && yDrvType == DriveType.Folder)
				{
					string xStep;
					string yStep;

					xStep = xNode.Text;
					// For example, if IsEnglish("Docs") is true, the compared string becomes
					// FOLDER_ENGLISH_STEP + "Docs".
					xStep = (true == CommonFunc.IsEnglish(xStep)) ? CommonConst.FOLDER_ENGLISH_STEP + xStep : CommonConst.FOLDER_HANGUL_STEP + xStep;

					yStep = yNode.Text;
					yStep = (true == CommonFunc.IsEnglish(yStep)) ? CommonConst.FOLDER_ENGLISH_STEP + yStep : CommonConst.FOLDER_HANGUL_STEP + yStep;

					return string.Compare(xStep, yStep);
				}
				else
				{
					// Mixed pairs, such as a folder against a node of another type, fall back to
					// comparing keys.
					return string.Compare(xNode.Key, yNode.Key);
				}
				
			}
			catch
			{
				// Returning 0 keeps the sort from throwing, but nodes that fail here get no
				// defined relative order.
				return 0;
			}
		} //Compare

		#endregion
	} // TreeViewUserSort Class End

	/// <summary>
	/// TreeViewFTP 비교자 
	/// </summary>
	internal class FtpTreeViewUserSort : IComparer
	{
		#region IComparer 멤버
		
		public int Compare(object x, object y)
		{
			try
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode xNode = x as Infragistics.Win.UltraWinTree.UltraTreeNode;
				Infragistics.Win.UltraWinTree.UltraTreeNode yNode = y as  Infragistics.Win.UltraWinTree.UltraTreeNode;

				string xStep;
				string yStep;

				xStep = xNode.Text;
				xStep = (true == CommonFunc.IsEnglish(xStep)) ? CommonConst.FOLDER_ENGLISH_STEP + xStep : CommonConst.FOLDER_HANGUL_STEP + xStep;

				yStep = yNode.Text;
				yStep = (true == CommonFunc.IsEnglish(yStep)) ? CommonConst.FOLDER_ENGLISH_STEP + yStep : CommonConst.FOLDER_HANGUL_STEP + yStep;

				return string.Compare(xStep, yStep);

				
				
			}
			catch
			{
				return 0;
			}
		} //Compare

		#endregion
	} // FtpTreeViewUserSort Class End

	/// <summary>
	/// SiteMap TreeView 비교자 
	/// </summary>
	internal class SiteMapTreeViewUserSort : IComparer
	{
		#region IComparer 멤버
		
		public int Compare(object x, object y)
		{
			try
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode xNode = x as Infragistics.Win.UltraWinTree.UltraTreeNode;
				Infragistics.Win.UltraWinTree.UltraTreeNode yNode = y as  Infragistics.Win.UltraWinTree.UltraTreeNode;

				// Unlike the drive comparer, the type here comes from the node's own Tag.
				NODETYPE nodeTypeX = (NODETYPE) xNode.Tag;
				NODETYPE nodeTypeY = (NODETYPE) yNode.Tag;

				string xStep = xNode.Text;
				string yStep = yNode.Text;
				
				// Group Node는 Site Node보다 먼저 넣어준다. 
				if(nodeTypeX == NODETYPE.GROUP_NODE && nodeTypeY == NODETYPE.SITE_NODE )
					return -1;

				// Group Node는 Site Node보다 먼저 넣어준다. 
				if(nodeTypeX == NODETYPE.SITE_NODE && nodeTypeY == NODETYPE.GROUP_NODE )
					return 1;


				// Pairs of the same type, or types other than group and site, reach this prefixed
				// text comparison.
				xStep = (true == CommonFunc.IsEnglish(xStep)) ? CommonConst.FOLDER_ENGLISH_STEP + xStep : CommonConst.FOLDER_HANGUL_STEP + xStep;
				yStep = (true == CommonFunc.IsEnglish(yStep)) ? CommonConst.FOLDER_ENGLISH_STEP + yStep : CommonConst.FOLDER_HANGUL_STEP + yStep;

				return string.Compare(xStep, yStep);
				
				
			}
			catch
			{
				return 0;
			}
		} //Compare

		#endregion
	} // SiteMapTreeViewUserSort Class End
}
