using SlimDX;
using SlimDX.Direct3D9;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VirtualHaunt.Properties;

namespace VirtualHaunt
{
    /// <summary>
    /// The main window. It draws its skeletons on a Direct3D 9 device made for this window, one
    /// frame a timer tick, and keeps its place, size and state between runs.
    /// </summary>
    public partial class frmMain : Form
    {
        Direct3D _direct3D;
        internal Device _device;
        internal readonly List<unitSkeleton> _skeletons = new List<unitSkeleton>();

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Location = Settings.Default.MyLoc;
            Size = Settings.Default.MySize;
            WindowState = Settings.Default.MyState;

            _direct3D = new Direct3D();
            PresentParameters presentParams = new PresentParameters { Windowed = true, SwapEffect = SwapEffect.Discard, EnableAutoDepthStencil = true, AutoDepthStencilFormat = Format.D16 };
            _device = new Device(_direct3D, 0, DeviceType.Hardware, Handle, CreateFlags.HardwareVertexProcessing, presentParams);
            // The camera looks at the origin from 10 units in front, where the skull faces.
            _device.SetTransform(TransformState.View, Matrix.LookAtLH(new Vector3(0, 0, -10), new Vector3(0, 0, 0), new Vector3(0, 1, 0)));
            _device.SetTransform(TransformState.Projection, Matrix.PerspectiveFovLH((float)Math.PI / 4, (float)ClientSize.Width / ClientSize.Height, 1, 100));
            _device.SetLight(0, new Light { Type = LightType.Directional, Diffuse = (Color4)Color.White, Direction = new Vector3(0, -0.5f, 1) });
            _device.EnableLight(0, true);
            _skeletons.Add(new unitSkeleton(_device, 0, new Vector3(0, 1, 0), new Vector3(0, 0, 0), 1, Color.Red, true, true));
            RenderTimer.Enabled = true;
        }

        private void RenderTimer_Tick(object sender, EventArgs e)
        {
            _device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, (Color4)Color.Black, 1, 0);
            _device.BeginScene();
            foreach (unitSkeleton skeleton in _skeletons)
                if (skeleton.enabled)
                    skeleton.Render();
            _device.EndScene();
            _device.Present();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            RenderTimer.Enabled = false;
            // A maximized or minimized window keeps the last normal place and size.
            Settings.Default.MyState = WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.MyLoc = Location;
                Settings.Default.MySize = Size;
            }
            Settings.Default.Save();
            foreach (unitSkeleton skeleton in _skeletons)
                skeleton.Dispose();
            _device.Dispose();
            _direct3D.Dispose();
        }
    }
}
