/*
 * Lists every service of this machine on the left and the watched service names on the right, and
 * saves the right list back on OK. Each row's Tag holds the service name, and the duplicate check
 * in Add and the save in OK both read it. A row's Text holds the display name, which is empty for
 * a watched name that no service matches. Add copies the selected left row to the right, Remove
 * deletes the selected right row, and OK turns the right list's Tags into
 * INIServiceWatch.ServiceNames before calling Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;
using ServiceController = WindowsServices.ServiceController; // Mono has no service manager: stand-in in stubs/WindowsServices

namespace UCSServiceControl
{
    /// <summary>
    /// The services the service watch reports (UCSServiceWatch.ini): the services of this machine on
    /// the left, the watched ones on the right. OK saves the watched names through INIServiceWatch;
    /// Cancel saves nothing.
    /// </summary>
    public partial class Form3 : FormBase
    {
        public Form3()
        {
            InitializeComponent();
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Fetched once and used twice: to fill the left list and to look up display names
                // for the watched names.
                ServiceController[] localServiceControllers = NTService.GetServiceControllers();
                foreach (ServiceController localServiceController in localServiceControllers)
                {
                    doAddItem(listServices, localServiceController.DisplayName, localServiceController.ServiceName);
                }
                // ServiceNames is read only after Refresh, so the right list shows what Refresh
                // loaded.
                INIServiceWatch.Refresh();
                foreach (string localServiceName in INIServiceWatch.ServiceNames)
                {
                    // A watched service that is no longer installed stays listed, so that it can be
                    // removed.
                    ServiceController localServiceController = NTService.GetServiceController(localServiceControllers, localServiceName);
                    doAddItem(listWatchServices, (localServiceController == null) ? string.Empty : localServiceController.DisplayName, localServiceName);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the lists, and the form stays open.
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Returns the new item so that Add can select it.
        /// </summary>
        private static ListViewItem doAddItem(ListView inListView, string inDisplayName, string inServiceName)
        {
            ListViewItem localItem = inListView.Items.Add(inDisplayName);
            localItem.SubItems.Add(inServiceName);
            localItem.Tag = inServiceName;
            return localItem;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // A double-click on the list also reaches here, so a double-click with nothing
                // selected shows this error too.
                if (listServices.SelectedItems.Count == 0)
                {
                    ErrorMessage(1101);
                    listServices.Focus();
                    return;
                }
                ListViewItem localItem = listServices.SelectedItems[0];
                // For example, a selected "Spooler" is refused when "spooler" is already watched.
                foreach (ListViewItem localWatchItem in listWatchServices.Items)
                {
                    // Service names compare without case, as the watch finds them.
                    if (string.Compare((string)localWatchItem.Tag, (string)localItem.Tag, true) == 0)
                    {
                        ErrorMessage(1103, localItem.Text);
                        return;
                    }
                }
                // Both lists sort ascending by Text, so the new row lands at its sorted place, not
                // at the end.
                doAddItem(listWatchServices, localItem.Text, (string)localItem.Tag).Selected = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listWatchServices.SelectedItems.Count == 0)
                {
                    ErrorMessage(1104);
                    listWatchServices.Focus();
                    return;
                }
                // MultiSelect is off, so the first selected item is the only one.
                listWatchServices.Items.Remove(listWatchServices.SelectedItems[0]);
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Names are saved in the right list's sorted order, not the order they were read
                // in; an empty list saves an empty array.
                List<string> localServiceNames = new List<string>();
                foreach (ListViewItem localItem in listWatchServices.Items)
                {
                    localServiceNames.Add((string)localItem.Tag);
                }
                INIServiceWatch.ServiceNames = localServiceNames.ToArray();
                // If Save throws, ServiceNames already holds the new names in memory, and the
                // dialog stays open.
                INIServiceWatch.Save();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }
    }
}
