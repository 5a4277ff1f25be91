using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Management;



namespace Client
{
	public partial class KnxProject : System.Windows.Forms.Form
	{
		public enum enumControlsAlignment
		{
			HorizontalTop,
			VerticalLeftIcon,
			HorizontalTopIcon,
			VerticalLeft,
			HorizontalBottom,
			VerticalRight,
			HorizontalBottomIcon,
			VerticalRightIcon,
			HorizontalEquoSpacing,
			VerticalEquoSpacing,
			VerticalFormAlign,
			HorizontalFormAlign
		};



		//
		//  Align controls;
		//
		void AlignControls(enumControlsAlignment ControlAlignmentType)
		{

			if (AlignRectReady)
			{
				if (tabControl1.SelectedTab != null)
				{
					Control nCtrl;
					int LeftMost = 100000, RightMost = 0;
					int leftIndex = -1, rightIndex = -1;
					int middlePoint = 0;
					int topIndex = -1, bottomIndex = -1, topMost = 100000, bottomMost = 0;
					int middleVertPoint = 0;
					RTS_TabPage rtsPageTab = (RTS_TabPage)tabControl1.SelectedTab.Controls[0];
					Add_PageMouseDownToUndoCollection(rtsPageTab);

					// Verticl AlignLeft & AlignRight
					for (int i = 0; i < rtsPageTab.Controls.Count; i++)
					{
						nCtrl = rtsPageTab.Controls[i];
						PropertyInfo pi = nCtrl.GetType().GetProperty("FreeSize");
						if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
						{
							if (nCtrl.Location.X + nCtrl.Width / 2 < LeftMost) // a sinistra
							{
								LeftMost = nCtrl.Location.X;
								leftIndex = i;
							}

							if ((nCtrl.Location.X + nCtrl.Width / 2) > RightMost) // a destra
							{
								RightMost = nCtrl.Location.X;
								rightIndex = i;
							}

							if (nCtrl.Location.Y < topMost) // Top
							{
								topMost = nCtrl.Location.Y;
								topIndex = i;
							}

							if (nCtrl.Location.Y > bottomMost) // Bottom
							{
								bottomMost = nCtrl.Location.Y;
								bottomIndex = i;
							}
						}
					}

					//
					// Align Vertical
					//

					// Allineamento verticale a sinistra
					if (ControlAlignmentType == enumControlsAlignment.VerticalLeftIcon || ControlAlignmentType == enumControlsAlignment.VerticalLeft)
					{
						if (leftIndex >= 0)
						{
							nCtrl = rtsPageTab.Controls[leftIndex];
							middlePoint = nCtrl.Location.X + (nCtrl.Width / 2);
							// modifico tutti i controlli presenti all'interno del rettangolo capendo l'allineamento necessario
							for (int i = 0; i < rtsPageTab.Controls.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[i];
								if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
								{
									if (ControlAlignmentType == enumControlsAlignment.VerticalLeft)
									{
										nCtrl.Location = new System.Drawing.Point(LeftMost, nCtrl.Location.Y);
									}
									else
									{
										
										nCtrl.Location = new System.Drawing.Point(middlePoint - (nCtrl.Width / 2), nCtrl.Location.Y);
									}
								}
							}
						}
					}

					// Allineamento verticale a destra
					else if (ControlAlignmentType == enumControlsAlignment.VerticalRight || ControlAlignmentType == enumControlsAlignment.VerticalRightIcon)
					{
						if (rightIndex >= 0)
						{
							nCtrl = rtsPageTab.Controls[rightIndex];
							middlePoint = nCtrl.Location.X + nCtrl.Width / 2;

							for (int i = 0; i < rtsPageTab.Controls.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[i];
								if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
								{
									if (ControlAlignmentType == enumControlsAlignment.VerticalRight)
									{
										nCtrl.Location = new System.Drawing.Point(RightMost, nCtrl.Location.Y);
									}
									else
									{
										nCtrl.Location = new System.Drawing.Point(middlePoint - (nCtrl.Width / 2), nCtrl.Location.Y);
									}
								}
							}
						}
					}

					//
					// Alllinamento eqidistante
					//
					else if (ControlAlignmentType == enumControlsAlignment.HorizontalEquoSpacing)
					{
						int nOccurence = 0;
						for (int i = 0; i < rtsPageTab.Controls.Count; i++)
						{

							nCtrl = rtsPageTab.Controls[i];
							if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
							{
								nOccurence++;
							}
						}
						if (nOccurence > 1)
						{
							ArrayList arrayIndex = new ArrayList();
							ArrayList arrayPoint = new ArrayList();
							int leftDistance = 100000;
							int rightDistance = -1;
							for (int i = 0; i < rtsPageTab.Controls.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[i];
								if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
								{
									if (arrayIndex.Count > 0)
									{
										bool inserted = false;
										for (int j = 0; j < arrayIndex.Count; j++)
										{
											if (nCtrl.Location.X < (int)arrayPoint[j])
											{
												arrayIndex.Insert(j, i);
												arrayPoint.Insert(j, nCtrl.Location.X);
												inserted = true;
												break;
											}
										}
										if (!inserted)
										{
											arrayIndex.Add(i);
											arrayPoint.Add(nCtrl.Location.X);
										}

									}
									else
									{
										arrayIndex.Add(i);
										arrayPoint.Add(nCtrl.Location.X);
									}


									if (nCtrl.Location.X < leftDistance)
									{
										leftDistance = nCtrl.Location.X;
									}

									if (nCtrl.Location.X > rightDistance)
									{
										rightDistance = nCtrl.Location.X;
									}


								}
							}

							int totalWidth = 0;
							for (int i = 0; i < arrayIndex.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
								totalWidth = totalWidth + nCtrl.Width;
							}

							// spostamento sull'asse X
							int startX = leftDistance;
							// primo e ultimo controllo
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[arrayIndex.Count - 1]];
							int LastControl = (nCtrl.Location.X + (nCtrl.Width / 2));
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[0]];
							int FirstControl = (nCtrl.Location.X + nCtrl.Width / 2);

							// distanza tra un controllo e l'altro
							int nSpacer = (LastControl - FirstControl) / (nOccurence - 1);
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[0]];
							startX = nCtrl.Location.X + (nCtrl.Width / 2);

							for (int i = 1; i < arrayIndex.Count - 1; i++)
							{
								nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
								startX = startX + nSpacer;
								nCtrl.Location = new System.Drawing.Point(startX - nCtrl.Width / 2, nCtrl.Location.Y);
							}
						}
					}
					else if (ControlAlignmentType == enumControlsAlignment.VerticalEquoSpacing)
					{
						int nOccurence = 0;
						for (int i = 0; i < rtsPageTab.Controls.Count; i++)
						{
							nCtrl = rtsPageTab.Controls[i];
							if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
							{
								nOccurence++;
							}
						}
						if (nOccurence > 0)
						{
							ArrayList arrayIndex = new ArrayList();
							ArrayList arrayPoint = new ArrayList();
							int leftDistance = 100000;
							int rightDistance = -1;
							for (int i = 0; i < rtsPageTab.Controls.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[i];
								if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
								{
									if (arrayIndex.Count > 0)
									{
										bool inserted = false;
										for (int j = 0; j < arrayIndex.Count; j++)
										{
											if (nCtrl.Location.Y < (int)arrayPoint[j])
											{
												arrayIndex.Insert(j, i);
												arrayPoint.Insert(j, nCtrl.Location.Y);
												inserted = true;
												break;
											}
										}
										if (!inserted)
										{
											arrayIndex.Add(i);
											arrayPoint.Add(nCtrl.Location.Y);
										}

									}
									else
									{
										arrayIndex.Add(i);
										arrayPoint.Add(nCtrl.Location.Y);
									}


									if (nCtrl.Location.Y < leftDistance)
									{
										leftDistance = nCtrl.Location.Y;
									}

									if (nCtrl.Location.Y > rightDistance)
									{
										rightDistance = nCtrl.Location.Y;
									}

								}
							}

							if (arrayIndex.Count > 2)
							{
								// primo e ultimo controllo
								int FirstControlTop = rtsPageTab.Controls[(int)arrayIndex[0]].Location.Y + rtsPageTab.Controls[(int)arrayIndex[0]].Height / 2;
								int LastControlTop = rtsPageTab.Controls[(int)arrayIndex[arrayIndex.Count - 1]].Location.Y + rtsPageTab.Controls[(int)arrayIndex[arrayIndex.Count - 1]].Height / 2;

								// distanza tra un controllo e l'altro
								int nSpacer = (LastControlTop - FirstControlTop) / (arrayIndex.Count - 1);
								int startY = 0;
								for (int i = 1; i < arrayIndex.Count - 1; i++)
								{
									nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
									startY = rtsPageTab.Controls[(int)arrayIndex[i - 1]].Location.Y + rtsPageTab.Controls[(int)arrayIndex[i - 1]].Height / 2;
									startY = startY + nSpacer - rtsPageTab.Controls[(int)arrayIndex[i]].Height / 2;

									nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, startY);
								}

							}
						}
					}

					//
					// Allinamento
					//
					else if (ControlAlignmentType == enumControlsAlignment.VerticalFormAlign) // allinea orizzotalmente rispetto a mez mentale
					{
						// modifico tutti i controlli presenti all'interno del rettangolo capendo l'allineamento necessario
						for (int i = 0; i < rtsPageTab.Controls.Count; i++)
						{
							nCtrl = rtsPageTab.Controls[i];
							if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
							{
								nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, (rtsPageTab.Height - nCtrl.Height) / 2);
							}
						}
					}
					else if (ControlAlignmentType == enumControlsAlignment.HorizontalFormAlign) // allinea orizzotalmente rispetto a mez mentale
					{
						// modifico tutti i controlli presenti all'interno del rettangolo capendo l'allineamento necessario
						for (int i = 0; i < rtsPageTab.Controls.Count; i++)
						{
							nCtrl = rtsPageTab.Controls[i];
							if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
							{
								nCtrl.Location = new System.Drawing.Point((rtsPageTab.Width - nCtrl.Width) / 2, nCtrl.Location.Y);
							}
						}


					}
					//
					// Horizontal Align
					//

					// Allineamento Orizzontale in basso  icnone(4)
					else if (ControlAlignmentType == enumControlsAlignment.HorizontalBottom || ControlAlignmentType == enumControlsAlignment.HorizontalBottomIcon)
					{
						if (bottomIndex >= 0)
						{
							nCtrl = rtsPageTab.Controls[bottomIndex];
							middleVertPoint = nCtrl.Location.Y + nCtrl.Height / 2;
							// modifico tutti i controlli presenti all'interno del rettangolo capendo l'allineamento necessario
							for (int i = 0; i < rtsPageTab.Controls.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[i];
								if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
								{
									if (ControlAlignmentType == enumControlsAlignment.HorizontalBottom)
									{
										nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, bottomMost);
									}
									else
									{
										nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, middleVertPoint - (nCtrl.Height / 2));
									}
								}
							}
						}
					}

					// Allineamento Orizzontale in  alto    icona(0)
					else if (ControlAlignmentType == enumControlsAlignment.HorizontalTopIcon || ControlAlignmentType == enumControlsAlignment.HorizontalTop)
					{
						if (topIndex >= 0)
						{
							nCtrl = rtsPageTab.Controls[topIndex];
							middleVertPoint = nCtrl.Location.Y + nCtrl.Height / 2;
							// modifico tutti i controlli presenti all'interno del rettangolo capendo l'allineamento necessario
							for (int i = 0; i < rtsPageTab.Controls.Count; i++)
							{
								nCtrl = rtsPageTab.Controls[i];
								if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
								{
									if (ControlAlignmentType == enumControlsAlignment.HorizontalTop)
									{
										nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, topMost);
									}
									else
									{
										nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, middleVertPoint - (nCtrl.Height / 2));
									}
								}
							}
						}
					}

					Add_PageMouseUpToRedoCollection(rtsPageTab);

				}

			}
			DoAllInvalidate();

		}

		void horizontalBottomIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalBottomIcon;
			AlignControls(current_ControlsAlignment);
		}

		void horizontalTopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalTop;
			AlignControls(current_ControlsAlignment);
		}

		void horizontalTopIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalTopIcon;
			AlignControls(current_ControlsAlignment);
		}

		void verticalLeftToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalLeft;
			AlignControls(current_ControlsAlignment);
		}

		void verticalLeftIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalLeftIcon;
			AlignControls(current_ControlsAlignment);
		}

		void horizontalBottomToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalBottom;
			AlignControls(current_ControlsAlignment);
		}

		void verticalRightToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalRight;
			AlignControls(current_ControlsAlignment);
		}

		void verticaRightIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalRightIcon;
			AlignControls(current_ControlsAlignment);
		}

		void horizontalEquoSpacingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalEquoSpacing;
			AlignControls(current_ControlsAlignment);
		}

		void verticalEquoSpacingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalEquoSpacing;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageVerticalLeft_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalLeftIcon;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageVerticalRight_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalRightIcon;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageHorizontalTop_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalTopIcon;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageHorizontalBottom_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalBottomIcon;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageVerticalEquoSpacing_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalEquoSpacing;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageHorizontalEquoSpacing_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalEquoSpacing;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageVerticalFormAlign_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.VerticalFormAlign;
			AlignControls(current_ControlsAlignment);
		}

		void toolStripImageHorizontalFormAlign_Click(object sender, EventArgs e)
		{
			current_ControlsAlignment = enumControlsAlignment.HorizontalFormAlign;
			AlignControls(current_ControlsAlignment);
		}

		private void DrawRubberBand(Graphics g, Rectangle r, int R2_Param)
		{
			IntPtr hDC = IntPtr.Zero;
			try
			{
				hDC = g.GetHdc();
				int iOld = SetROP2(hDC, R2_Param);
				Rectangle(hDC, r.Left, r.Top, r.Right, r.Bottom);
				SetROP2(hDC, iOld);
				g.ReleaseHdc(hDC);
			}
			catch
			{
				// Without gdi32 (Mono) the DC must still be released, or disposing g throws.
				if (hDC != IntPtr.Zero) g.ReleaseHdc(hDC);
			}
		}

		private void informazioniSuSentieroToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmInfo frmDialog = new frmInfo();
			frmDialog.ShowDialog();
			frmDialog = null;
		}



		//-----------------------------------------------------------
		//
		//      aggiunta di due funzioni per importare folder
		//      e importare da folder
		//
		//-----------------------------------------------------------

		void CopyPageFromDB()
		{
			if (KnxDataSetCopia != null)
				KnxDataSetCopia.Clear();

			if (knxDataSet == null || (this.tabControl1.TabCount == 0))
			{
				MessageBox.Show(GetStringResource("Mesg_Err_PageUnselected", "Pagina non selezionata"));
				return;
			}

			KnxDataSetCopia = (KnxDataSet)knxDataSet.Copy();
			// we delete all elements of PagesToCopy
			//
			if (PagesToCopy != null)
			{
				if (PagesToCopy.Length > 0)
				{
					for (int i = 0; i < PagesToCopy.Length; i++)
					{
						PagesToCopy[i] = null;
					}
				}
			}
			// we create the PagesToCopy array
			//
			PagesToCopy = new RTS_TabPage[this.tabControl1.TabCount];
			// we copy the tabPage array names [MUST be the same number of pages collected in=> knxDataSet
			//
			for (int i = 0; i < PagesToCopy.Length; i++)
			{
				PagesToCopy[i] = new RTS_TabPage();
				PagesToCopy[i] = (RTS_TabPage)this.tabControl1.TabPages[i].Controls[0];
			}

			if (KnxDataSetCopia == null || PagesToCopy == null)
			{
				MessageBox.Show(GetStringResource("Mesg_Err_PageUnselected", "Pagina non selezionata"));
				return;
			}
		}

		void PastePageFromDB()
		{
			RTS_TabPage rtsPageTab = (RTS_TabPage)this.tabControl1.SelectedTab?.Controls[0];

			// controlli
			//
			if (rtsPageTab == null || KnxDataSetCopia == null || PagesToCopy == null)
			{
				MessageBox.Show(GetStringResource("Mesg_Err_PageUnselected", "Pagina non selezionata"));
				return;
			}

			// se caricate piu di una pagina permettiamo all'utente di selezionare la pagina
			//
			int idx = -1;
			if (KnxDataSetCopia.Pages.Count > 1)
			{
				frmSelectPage frmSel = new frmSelectPage();
				if (frmSel.ShowDialog() != DialogResult.OK || frmSel.PageName == "" || frmSel.PageIndex < 0)
					return;

				idx = frmSel.PageIndex;
			}
			else
			{
				idx = 0;
			}

			// otteniamo i dati presenti per quella pagina memorizzata
			//
			KnxDataSet.PagesRow[] pagina = (KnxDataSet.PagesRow[])KnxDataSetCopia.Pages.Select("Name = '" + PagesToCopy[idx].Name.Replace("'", "''") + "'");
			if (pagina.Length != 1)
			{
				MessageBox.Show(GetStringResource("Mesg_Err_PageUnselected", "Pagina non selezionata"));
				return;
			}

#if (!PocketPC)
			// se c'è un background personalizzato, gli chiediamo se vuole copiare anche quello
			//
			bool includeThisImageToo = false;
			if (!pagina[0].IsBackgroundImageNull())
			{
				DialogResult dr = MessageBox.Show(GetStringResource("Mesg_IncludeBackgroundImage", "Background Image Included ?"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dr == DialogResult.Yes)
					includeThisImageToo = true;
			}
#endif

			for (int ix = 0; ix < PagesToCopy[idx].Controls.Count; ix++)
			{
				// controlliamo che l'ID da copiare sia presente nei controlli caricati
				//
				KnxDataSet.ControlsRow[] controllo = (KnxDataSet.ControlsRow[])KnxDataSetCopia.Controls.Select("Name = '" + PagesToCopy[idx].Controls[ix].Name.Replace("'", "''") + "'");
				if (controllo.Length == 1)
				{
					Point pPaste = new Point(PagesToCopy[idx].Controls[ix].Location.X, PagesToCopy[idx].Controls[ix].Location.Y);

					CopyControl(
						   KnxDataSetCopia,
						   knxDataSet,
						   rtsPageTab,
						   PagesToCopy[idx].Controls[ix],
						   pPaste,
						   false
						   );

				}
			}

#if (!PocketPC)
			if (includeThisImageToo)
				rtsPageTab.BackgroundImage = PagesToCopy[idx].BackgroundImage;
			else
				rtsPageTab.BackColor = PagesToCopy[idx].BackColor;
#endif
		}

		void copyAllPagesToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			CopyPageFromDB();
		}

		void selectAndPastePageToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			PastePageFromDB();
		}

		//----------------------------------------------------------
		//
		//      Undo - Redo
		//
		//----------------------------------------------------------

		// metto in memoria i controlli scelti per fare l'allineamento
		//
		// circa 26/01/2010
		//
		private void Add_PageMouseDownToUndoCollection(RTS_TabPage sender)
		{
			// UndoCollection
			if (sender.Controls.Count > 0)
			{
				if (UndoCollection != null)
					if (UndoCollection.Count > 0)
						UndoCollection.Clear();
				UndoCollection = new System.Collections.ArrayList(sender.Controls.Count);
				for (int i = 0; i < sender.Controls.Count; i++)
				{
					Control p = sender.Controls[i];

					UndoCollection.Add(new UndoRedoClass(sender, p, new Point(p.Location.X, p.Location.Y)));
				}

				Console.WriteLine("UndoCollection.add_Page_MouseDown");
			}
		}

		private void Add_PageMouseUpToRedoCollection(RTS_TabPage sender)
		{
			// RedoCollection
			if (sender.Controls.Count > 0)
			{
				if (RedoCollection != null && UndoCollection != null)
					if (UndoCollection.Count > 0)
						RedoCollection.Clear();
				RedoCollection = new System.Collections.ArrayList(sender.Controls.Count);
				for (int i = 0; i < sender.Controls.Count; i++)
				{
					Control p = sender.Controls[i];

					RedoCollection.Add(new UndoRedoClass(sender, p, new Point(p.Location.X, p.Location.Y)));
				}
			}
		}
		//
		// Redo operation
		//
		private void RedoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (RedoCollection != null)
			{
				if (RedoCollection.Count > 0)
				{
					for (int i = 0; i < RedoCollection.Count; i++)
					{
						((UndoRedoClass)RedoCollection[i]).URControl.Location = new Point(((UndoRedoClass)RedoCollection[i]).URPoint.X, ((UndoRedoClass)RedoCollection[i]).URPoint.Y);
					}
				}
			}
		}

		//
		// Undo operation
		//
		private void UndoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (UndoCollection != null)
			{
				if (UndoCollection.Count > 0)
				{
					for (int i = 0; i < UndoCollection.Count; i++)
					{
						((UndoRedoClass)UndoCollection[i]).URControl.Location = new Point(((UndoRedoClass)UndoCollection[i]).URPoint.X, ((UndoRedoClass)UndoCollection[i]).URPoint.Y);
					}
				}
			}
		}

		//----------------------------------------------------------
		//
		//      ShowSIZE
		//
		//----------------------------------------------------------
		//   viene aggiunta per verificare la dimensione dei singoli controlli
		void ShowSizetoolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.tabControl1.SelectedTab != null)
				{
					RTS_TabPage rtsPageTab = (RTS_TabPage)this.tabControl1.SelectedTab.Controls[0];
					PropertyInfo pi = null;

					for (int i = 0; i < rtsPageTab.Controls.Count; i++)
					{
						Control p = rtsPageTab.Controls[i];

						pi = p.GetType().GetProperty("SizeBorderColor");
						if (pi != null)
						{
							pi.SetValue((object)p, (object)ColorShowSize, null);
						}

						pi = p.GetType().GetProperty("ShowSize");
						if (pi != null)
						{
							pi.SetValue((object)p, (object)!(bool)pi.GetValue((object)p, null), null);
						}
						p.Refresh();
					}

				}
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}



		//----------------------------------------------------------
		//
		//      COLORPICKER
		//
		//----------------------------------------------------------
		private void colorPickerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();

			cd.Color = this.ColorShowSize;
			cd.ShowDialog();
			cd.FullOpen = true;
			this.ColorShowSize = cd.Color;

			try
			{
				if (this.tabControl1.SelectedTab != null)
				{
					RTS_TabPage rtsPageTab = (RTS_TabPage)this.tabControl1.SelectedTab.Controls[0];
					PropertyInfo pi = null;

					for (int i = 0; i < rtsPageTab.Controls.Count; i++)
					{
						Control p = rtsPageTab.Controls[i];
						pi = p.GetType().GetProperty("SizeBorderColor");
						if (pi != null)
						{
							pi.SetValue((object)p, (object)ColorShowSize, null);
						}
						p.Refresh();
					}

				}
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}
		//==========================================================
		//
		//-----------------------------------------------------------
		//
		//          distanza tra oggetti selezionati
		//
		//-----------------------------------------------------------
		//==========================================================
		void HorizontalIncreaseDecreaseSpace(bool isIncrease, bool reset)
		{
			Control nCtrl;
			int nOccurence = 0;
			RTS_TabPage rtsPageTab = (RTS_TabPage)this.tabControl1.SelectedTab?.Controls[0];
			if (rtsPageTab == null) return;

			for (int i = 0; i < rtsPageTab.Controls.Count; i++)
			{
				nCtrl = rtsPageTab.Controls[i];
				if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
				{
					nOccurence++;
				}
			}
			if (nOccurence > 0)
			{
				ArrayList arrayIndex = new ArrayList();
				ArrayList arrayPoint = new ArrayList();
				int leftDistance = 100000;
				int rightDistance = -1;
				for (int i = 0; i < rtsPageTab.Controls.Count; i++)
				{
					nCtrl = rtsPageTab.Controls[i];
					if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
					{
						if (arrayIndex.Count > 0)
						{
							bool inserted = false;
							for (int j = 0; j < arrayIndex.Count; j++)
							{
								if (nCtrl.Location.X < (int)arrayPoint[j])
								{
									arrayIndex.Insert(j, i);
									arrayPoint.Insert(j, nCtrl.Location.X);
									inserted = true;
									break;
								}
							}
							if (!inserted)
							{
								arrayIndex.Add(i);
								arrayPoint.Add(nCtrl.Location.X);
							}

						}
						else
						{
							arrayIndex.Add(i);
							arrayPoint.Add(nCtrl.Location.X);
						}


						if (nCtrl.Location.X < leftDistance)
						{
							leftDistance = nCtrl.Location.X;
						}

						if (nCtrl.Location.X > rightDistance)
						{
							rightDistance = nCtrl.Location.X;
						}


					}




				}
				// distancing if reset
				//
				if (reset == true)
				{
					if (arrayIndex.Count >= 2)
					{
						for (int i = 1; i < arrayIndex.Count; i++)
						{
							// spostiamo il controllo qui
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
							nCtrl.Location = new System.Drawing.Point(rtsPageTab.Controls[(int)arrayIndex[i - 1]].Right + 1, nCtrl.Location.Y);
						}
					}
				}
				else
				{
					// distancing incrementing/reducing
					//
					int deltaX = 2;

					if (arrayIndex.Count >= 2)
					{
						// spostiamo il controllo qui
						for (int i = 1; i < arrayIndex.Count; i++)
						{
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
							nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X + (isIncrease ? deltaX : -(deltaX)), nCtrl.Location.Y);
							deltaX += 2;
						}
					}
				}
			}

		}

		void VerticalIncreaseDecreaseSpace(bool isIncrease, bool reset)
		{
			Control nCtrl;
			int nOccurence = 0;
			RTS_TabPage rtsPageTab = (RTS_TabPage)this.tabControl1.SelectedTab?.Controls[0];
			if (rtsPageTab == null) return;

			for (int i = 0; i < rtsPageTab.Controls.Count; i++)
			{
				nCtrl = rtsPageTab.Controls[i];
				if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
				{
					nOccurence++;
				}
			}
			if (nOccurence > 0)
			{
				ArrayList arrayIndex = new ArrayList();
				ArrayList arrayPoint = new ArrayList();
				int leftDistance = 100000;
				int rightDistance = -1;
				for (int i = 0; i < rtsPageTab.Controls.Count; i++)
				{
					nCtrl = rtsPageTab.Controls[i];
					if (MouseRect.Contains(new Rectangle(nCtrl.Location, nCtrl.Size)))
					{
						if (arrayIndex.Count > 0)
						{
							bool inserted = false;
							for (int j = 0; j < arrayIndex.Count; j++)
							{
								if (nCtrl.Location.Y < (int)arrayPoint[j])
								{
									arrayIndex.Insert(j, i);
									arrayPoint.Insert(j, nCtrl.Location.Y);
									inserted = true;
									break;
								}
							}
							if (!inserted)
							{
								arrayIndex.Add(i);
								arrayPoint.Add(nCtrl.Location.Y);
							}

						}
						else
						{
							arrayIndex.Add(i);
							arrayPoint.Add(nCtrl.Location.Y);
						}


						if (nCtrl.Location.Y < leftDistance)
						{
							leftDistance = nCtrl.Location.Y;
						}

						if (nCtrl.Location.Y > rightDistance)
						{
							rightDistance = nCtrl.Location.Y;
						}




					}
				}
				// distancing if reset
				//
				if (reset == true)
				{
					if (arrayIndex.Count >= 2)
					{
						for (int i = 1; i < arrayIndex.Count; i++)
						{
							// spostiamo il controllo qui
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
							nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, rtsPageTab.Controls[(int)arrayIndex[i - 1]].Bottom + 1);
						}
					}
				}
				else
				{
					// distancing incrementing/reducing
					//
					int deltaY = 2;
					if (arrayIndex.Count >= 2)
					{
						// spostiamo il controllo qui
						for (int i = 1; i < arrayIndex.Count; i++)
						{
							nCtrl = rtsPageTab.Controls[(int)arrayIndex[i]];
							nCtrl.Location = new System.Drawing.Point(nCtrl.Location.X, nCtrl.Location.Y + (isIncrease ? deltaY : -(deltaY)));
							deltaY += 2;

						}
					}
				}
			}

		}

		void VDecrToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			VerticalIncreaseDecreaseSpace(false, false);
		}
		void VIncrToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			VerticalIncreaseDecreaseSpace(true, false);
		}
		void HDecrToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			HorizontalIncreaseDecreaseSpace(false, false);
		}
		void HIncrToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			HorizontalIncreaseDecreaseSpace(true, false);
		}

		void ResetVerticalDinstanceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			VerticalIncreaseDecreaseSpace(false, true);
		}



    }

}
