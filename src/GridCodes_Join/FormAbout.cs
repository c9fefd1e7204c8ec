/*
 * Fills the About dialog from a Registration: the tool's name, the given description, and either a
 * registered state or a trial notice with the machine address.
 */
using System;
using System.Windows.Forms;

namespace EvnoMex
{
    public partial class FormAbout : Form
    {
        public FormAbout(Registration registration, string description)
        {
            InitializeComponent();

            label_Name.Text = registration.ToolName[0];
            label_Description.Text = description;
            if (registration.OkFullFunctionality) label_State.Text = "Registered";
            else label_State.Text = "Trial version" + Environment.NewLine + "Machine address for registration: " + registration.MacAddress;
        }
    }
}
