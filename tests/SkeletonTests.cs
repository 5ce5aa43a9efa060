/*
 * Exercises unitSkeleton and the main window against a Device that records each drawn subset with
 * its mesh, material and world matrix, and tracks created meshes and disposal. Each test builds a
 * skeleton on the test's own device, sets pose, rest-direction or position inputs, renders one
 * scene through Frame, and compares the recorded materials, draw order and world matrices with
 * ones built from RotationYawPitchRoll and Translation. The window test seeds the stored settings,
 * pumps messages until frames appear, then closes the window and checks the saved location and
 * disposal.
 */
using SlimDX;
using SlimDX.Direct3D9;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VirtualHaunt.Properties;
using Xunit;

namespace VirtualHaunt.Tests
{
    /// <summary>
    /// unitSkeleton on the SlimDX stand-in, with the meshes embedded in the program, and the main
    /// window that runs it.
    /// </summary>
    public class SkeletonTests
    {
        /// <summary>
        /// xUnit makes a new class instance per test, so every test gets a fresh device with empty
        /// Meshes and Drawn lists.
        /// </summary>
        readonly Device _device = new Device(new Direct3D(), 0, DeviceType.Hardware, IntPtr.Zero, CreateFlags.HardwareVertexProcessing, new PresentParameters());

        unitSkeleton NewSkeleton(bool hasBody)
        {
            // Only hasBody varies between tests; the Color.Red argument reappears as the diffuse
            // of the third subset of each eye.
            return new unitSkeleton(_device, 1, new Vector3(), new Vector3(), 1, Color.Red, hasBody, true);
        }

        List<DrawnSubset> Frame(unitSkeleton skeleton)
        {
            // The counts asserted below (16, then 9 on the same device) rely on each scene
            // starting with an empty Drawn list; ToList snapshots it so a later frame does not
            // change earlier results.
            _device.BeginScene();
            skeleton.Render();
            _device.EndScene();
            return _device.Drawn.ToList();
        }

        static Matrix YPR(float yaw, float pitch, float roll)
        {
            return Matrix.RotationYawPitchRoll(yaw, pitch, roll);
        }

        static void AssertNear(Matrix expected, Matrix actual)
        {
            // Reads the matrix's public fields by reflection and compares the first 16 element by
            // element; the 1e-5 tolerance absorbs rounding in the composed matrices.
            float[] e = typeof(Matrix).GetFields().Select(f => (float)f.GetValue(expected)).ToArray();
            float[] a = typeof(Matrix).GetFields().Select(f => (float)f.GetValue(actual)).ToArray();
            for (int i = 0; i < 16; i++)
                Assert.True(Math.Abs(e[i] - a[i]) < 1e-5, "element " + i + ": expected " + e[i] + ", got " + a[i]);
        }

        static float Determinant(Matrix m)
        {
            // Determinant of the upper-left 3x3 rotation part only; a negative value means the
            // transform mirrors, which is how the left arm is told apart.
            return m.M11 * (m.M22 * m.M33 - m.M23 * m.M32) - m.M12 * (m.M21 * m.M33 - m.M23 * m.M31) + m.M13 * (m.M21 * m.M32 - m.M22 * m.M31);
        }

        [Fact]
        public void BuildingLoadsTheMeshesAndColoursTheirMaterials()
        {
            unitSkeleton skeleton = NewSkeleton(true);
            Color4[] diffuse = Frame(skeleton).Select(d => d.Material.Diffuse).ToArray();
            Color4 bisque = (Color4)Color.Bisque, white = (Color4)Color.White, black = (Color4)Color.Black;

            // The skull's three subsets come first, then two eyes of three subsets each (white,
            // black, eye colour), then the body and arm meshes.
            Assert.Equal(new[] { (Color4)Color.AntiqueWhite, bisque, bisque }, diffuse.Take(3));
            Assert.Equal(new[] { white, black, (Color4)Color.Red, white, black, (Color4)Color.Red }, diffuse.Skip(3).Take(6));
            Assert.All(diffuse.Skip(9), colour => Assert.Equal(bisque, colour));

            // Six meshes stay live, and recolouring the eyes keeps that count, so only the
            // material changes and no mesh is rebuilt.
            Assert.Equal(6, _device.Meshes.Count(mesh => !mesh.Disposed));

            skeleton.eyeColor = Color.Green;
            Assert.Equal((Color4)Color.Green, Frame(skeleton)[5].Material.Diffuse);
            Assert.Equal(6, _device.Meshes.Count(mesh => !mesh.Disposed));
        }

        [Fact]
        public void PosingMapsTheInputsToAngles()
        {
            unitSkeleton skeleton = NewSkeleton(true);
            skeleton.staticYaw = 0.2f;
            skeleton.Yaw = 0.5f;
            skeleton.Pitch = 0.5f;
            skeleton.Roll = -0.5f;
            skeleton.JawPitch = 1;
            skeleton.eyeYaw = 1;
            skeleton.eyePitch = -0.5f;
            skeleton.armRightTwist = 0.5f;
            skeleton.armRightLift = 0.25f;
            skeleton.armRightElbow = 0.5f;
            skeleton.armRightHand = 0.5f;
            List<DrawnSubset> drawn = Frame(skeleton);

            // Traced from the inputs: skull yaw is staticYaw 0.2 plus Yaw 0.5 = 0.7, while Pitch
            // 0.5 and Roll -0.5 are scaled by 0.3 to 0.15 and -0.15.
            Matrix skull = YPR(0.7f, 0.15f, -0.15f);
            // With JawPitch 1, skull subsets 0 and 1 tilt to pitch 0.5, which is 0.35 beyond the
            // skull's 0.15.
            AssertNear(YPR(0.7f, 0.5f, -0.15f), drawn[0].World);
            AssertNear(YPR(0.7f, 0.5f, -0.15f), drawn[1].World);
            AssertNear(skull, drawn[2].World);
            // Eye inputs are also scaled by 0.3 (eyeYaw 1 gives 0.3, eyePitch -0.5 gives -0.15),
            // then offset and carried by the skull matrix.
            AssertNear(YPR(0.3f, -0.15f, 0) * Matrix.Translation(-0.25f, 0.34f, -0.54f) * skull, drawn[3].World);
            Matrix body = YPR(0.2f, 0, 0);
            // The body follows staticYaw only, not the head's Yaw.
            AssertNear(body, drawn[9].World);
            // Each arm matrix is local rotation times offset times parent, chaining body, upper
            // arm, forearm and hand.
            Matrix upper = YPR(1, 0.5f, 1.4f) * Matrix.Translation(-1.14f, -1.3f, -0.1f) * body;
            Matrix lower = YPR(-0.8f, 0, 0) * Matrix.Translation(-1.96f, -0.1f, 0) * upper;
            AssertNear(upper, drawn[10].World);
            AssertNear(lower, drawn[11].World);
            AssertNear(YPR(0, 0.6f, 0) * Matrix.Translation(-1.95f, -0.42f, -0.25f) * lower, drawn[12].World);

            // Head, jaw and eye inputs outside [-1, 1] keep the last pose; the getters return them raw.
            skeleton.Yaw = 2;
            skeleton.Pitch = -3;
            skeleton.JawPitch = 1.5f;
            skeleton.eyeYaw = 4;
            // Out-of-range values are stored and returned, yet the render below still uses the
            // pose from the last accepted values.
            Assert.Equal(new[] { 2f, -3f, 1.5f, 4f }, new[] { skeleton.Yaw, skeleton.Pitch, skeleton.JawPitch, skeleton.eyeYaw });
            List<DrawnSubset> again = Frame(skeleton);
            for (int i = 0; i < 4; i++)
                AssertNear(drawn[i].World, again[i].World);
        }

        [Fact]
        public void TheRestDirectionWrapsAndResetsTheHead()
        {
            unitSkeleton skeleton = NewSkeleton(false);
            skeleton.staticYaw = 7;
            skeleton.staticPitch = -7;
            skeleton.staticRoll = 13;
            // A single 2π is removed or added, so 13 becomes about 6.72 rather than being brought
            // below π.
            Assert.Equal(7 - 2 * (float)Math.PI, skeleton.staticYaw, 5);
            Assert.Equal(-7 + 2 * (float)Math.PI, skeleton.staticPitch, 5);
            Assert.Equal(13 - 2 * (float)Math.PI, skeleton.staticRoll, 5);

            skeleton.Yaw = 0.5f;
            skeleton.staticYaw = 0.3f;
            // Setting the rest yaw drops the head's Yaw input, so the skull shows only the rest
            // direction.
            AssertNear(YPR(0.3f, skeleton.staticPitch, skeleton.staticRoll), Frame(skeleton)[2].World);

            skeleton.Pitch = 0.5f;
            skeleton.staticYPR = new Vector3(0.1f, 0.2f, 0.3f);
            // staticYPR sets all three rest angles at once and likewise discards the Pitch input.
            AssertNear(YPR(0.1f, 0.2f, 0.3f), Frame(skeleton)[2].World);
        }

        [Fact]
        public void PositionStaysInsideItsLimits()
        {
            unitSkeleton skeleton = NewSkeleton(true);
            skeleton.positionX = 19.9f;
            // Each limit is exclusive: 19.9 is kept and 20 is rejected, leaving the previous
            // value.
            skeleton.positionX = 20;
            skeleton.positionZ = -19.9f;
            skeleton.positionZ = -20;
            skeleton.positionY = -9.9f;
            skeleton.positionY = -10;
            Assert.Equal(new[] { 19.9f, -9.9f, -19.9f }, new[] { skeleton.positionX, skeleton.positionY, skeleton.positionZ });

            skeleton.hasBody = false;
            // Without a body the floor for Y moves from -10 down to -20.
            skeleton.positionY = -19.9f;
            skeleton.positionY = -20;
            Assert.Equal(-19.9f, skeleton.positionY);

            // positionXYZ is not held to those limits: the skull is drawn at the full translation.
            skeleton.positionXYZ = new Vector3(100, -100, 50);
            AssertNear(Matrix.Translation(100, -100, 50), Frame(skeleton)[2].World);
        }

        [Fact]
        public void RenderDrawsTheSkullEyesBodyAndArmsInOrder()
        {
            List<DrawnSubset> drawn = Frame(NewSkeleton(true));

            Assert.Equal(16, drawn.Count);
            // Skull and eyes use three subsets each; the body and every arm part draw subset 0
            // once.
            Assert.Equal(new[] { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 0, 0, 0, 0, 0, 0 }, drawn.Select(d => d.Subset));
            Assert.Single(drawn.Take(3).Select(d => d.Mesh).Distinct());
            Assert.Single(drawn.Skip(3).Take(6).Select(d => d.Mesh).Distinct());
            Assert.Equal(6, drawn.Select(d => d.Mesh).Distinct().Count());
            Assert.True(drawn[3].World.M41 < drawn[6].World.M41, "the left eye comes first");
            // Both arms reuse the same three meshes; only their world matrices differ.
            Assert.Equal(drawn.Skip(10).Take(3).Select(d => d.Mesh), drawn.Skip(13).Select(d => d.Mesh));
            Assert.True(Determinant(drawn[10].World) > 0 && Determinant(drawn[13].World) < 0, "the left arm is mirrored");

            // Without a body only the skull and eye subsets are drawn.
            Assert.Equal(9, Frame(NewSkeleton(false)).Count);
        }

        [Fact]
        public void TheMainWindowKeepsItsPlaceAndRendersFrameAfterFrame()
        {
            // Settings are written before the form is built so its constructor or load can restore
            // them.
            Settings.Default.MyLoc = new Point(40, 30);
            Settings.Default.MySize = new Size(500, 400);
            Settings.Default.MyState = FormWindowState.Normal;
            frmMain window = new frmMain();
            window.Show();
            Func<Func<bool>, bool> waitFor = done =>
            {
                // Pumps the message queue and sleeps 20 ms up to 100 times (about two seconds),
                // then checks once more.
                for (int wait = 0; wait < 100 && !done(); wait++) { Application.DoEvents(); Thread.Sleep(20); }
                return done();
            };
            Assert.Equal(new Point(40, 30), window.Location);
            Assert.Equal(new Size(500, 400), window.Size);

            Device device = window._device;
            Assert.True(waitFor(() => device.Drawn.Count == 16));
            // Clearing and waiting again shows rendering repeats rather than drawing a single
            // frame.
            device.Drawn.Clear();
            Assert.True(waitFor(() => device.Drawn.Count == 16), "the next frame draws the skeleton again");

            window.Location = new Point(60, 70);
            window.Close();
            // Reload rereads the stored settings, so the assertion checks what Close saved, not
            // just the in-memory value.
            Settings.Default.Reload();
            Assert.Equal(new Point(60, 70), Settings.Default.MyLoc);
            Assert.True(device.Meshes.All(mesh => mesh.Disposed) && device.Disposed);
            // Restores the default settings so the location written here does not carry into later
            // runs.
            Settings.Default.Reset();
        }
    }
}
