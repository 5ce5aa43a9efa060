// Stand-in for SlimDX's Direct3D 9 wrapper, a renderer that is not rebuilt here: just the members
// that unitSkeleton and frmMain call. The maths is real and composes the Direct3D way (row vectors:
// in A * B, A is applied first). Meshes are read from DirectX .x text for their counts, materials
// and normals. Nothing is drawn on screen: DrawSubset records on its Device what a frame drew.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace SlimDX
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
    }

    public struct Color4
    {
        public float Alpha, Red, Green, Blue;

        public Color4(float alpha, float red, float green, float blue) { Alpha = alpha; Red = red; Green = green; Blue = blue; }

        public static explicit operator Color4(Color color)
        {
            return new Color4(color.A / 255f, color.R / 255f, color.G / 255f, color.B / 255f);
        }
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        static Matrix Rows(float[] m)
        {
            return new Matrix { M11 = m[0], M12 = m[1], M13 = m[2], M14 = m[3], M21 = m[4], M22 = m[5], M23 = m[6], M24 = m[7],
                M31 = m[8], M32 = m[9], M33 = m[10], M34 = m[11], M41 = m[12], M42 = m[13], M43 = m[14], M44 = m[15] };
        }

        float[] ToArray()
        {
            return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }

        public static Matrix operator *(Matrix left, Matrix right)
        {
            float[] a = left.ToArray(), b = right.ToArray(), m = new float[16];
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 4; col++)
                    for (int k = 0; k < 4; k++)
                        m[row * 4 + col] += a[row * 4 + k] * b[k * 4 + col];
            return Rows(m);
        }

        public static Matrix Scaling(float x, float y, float z)
        {
            return new Matrix { M11 = x, M22 = y, M33 = z, M44 = 1 };
        }

        public static Matrix Translation(float x, float y, float z)
        {
            return new Matrix { M11 = 1, M22 = 1, M33 = 1, M41 = x, M42 = y, M43 = z, M44 = 1 };
        }

        public static Matrix Translation(Vector3 amount)
        {
            return Translation(amount.X, amount.Y, amount.Z);
        }

        /// <summary>Roll about Z first, then pitch about X, then yaw about Y.</summary>
        public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            float cy = (float)Math.Cos(yaw), sy = (float)Math.Sin(yaw), cp = (float)Math.Cos(pitch), sp = (float)Math.Sin(pitch);
            float cr = (float)Math.Cos(roll), sr = (float)Math.Sin(roll);
            return Rows(new[] {
                cr * cy + sr * sp * sy, sr * cp, sr * sp * cy - cr * sy, 0,
                cr * sp * sy - sr * cy, cr * cp, sr * sy + cr * sp * cy, 0,
                cp * sy, -sp, cp * cy, 0,
                0, 0, 0, 1 });
        }

        /// <summary>A left-handed view from eye towards target.</summary>
        public static Matrix LookAtLH(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 z = Normalize(new Vector3(target.X - eye.X, target.Y - eye.Y, target.Z - eye.Z));
            Vector3 x = Normalize(Cross(up, z));
            Vector3 y = Cross(z, x);
            return Rows(new[] { x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0, -Dot(x, eye), -Dot(y, eye), -Dot(z, eye), 1 });
        }

        /// <summary>A left-handed perspective projection with a vertical field of view in radians.</summary>
        public static Matrix PerspectiveFovLH(float fov, float aspect, float znear, float zfar)
        {
            float yScale = 1 / (float)Math.Tan(fov / 2);
            return new Matrix { M11 = yScale / aspect, M22 = yScale, M33 = zfar / (zfar - znear), M34 = 1, M43 = -znear * zfar / (zfar - znear) };
        }

        static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        static Vector3 Normalize(Vector3 v)
        {
            float length = (float)Math.Sqrt(Dot(v, v));
            return new Vector3(v.X / length, v.Y / length, v.Z / length);
        }
    }
}

namespace SlimDX.Direct3D9
{
    public enum DeviceType { Hardware }
    [Flags] public enum CreateFlags { HardwareVertexProcessing = 0x40 }
    public enum SwapEffect { Discard = 1 }
    public enum Format { D16 = 80 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
    public enum TransformState { View = 2, Projection = 3, World = 256 }
    public enum LightType { Directional = 3 }
    [Flags] public enum MeshFlags { Managed = 0x220 }
    public enum CleanType { BackFaces = 1 }
    [Flags] public enum VertexFormat { Position = 2, Normal = 0x10 }

    public class Direct3D : IDisposable
    {
        public void Dispose() { }
    }

    public class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public bool EnableAutoDepthStencil;
        public Format AutoDepthStencilFormat;
    }

    public struct Material
    {
        public Color4 Diffuse;
    }

    public struct ExtendedMaterial
    {
        public Material MaterialD3D;
    }

    public struct Light
    {
        public LightType Type;
        public Color4 Diffuse;
        public Vector3 Direction;
    }

    public class Texture { }

    /// <summary>One DrawSubset call: what was drawn, with the world transform and material set then.</summary>
    public class DrawnSubset
    {
        public Mesh Mesh;
        public int Subset;
        public Matrix World;
        public Material Material;
    }

    public class Device : IDisposable
    {
        readonly Dictionary<TransformState, Matrix> _transforms = new Dictionary<TransformState, Matrix>();

        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters) { }

        /// <summary>What DrawSubset drew since the last BeginScene.</summary>
        public List<DrawnSubset> Drawn { get; } = new List<DrawnSubset>();
        /// <summary>Every mesh made on this device; one never disposed is a leak.</summary>
        public List<Mesh> Meshes { get; } = new List<Mesh>();
        public Material Material { get; set; }
        public bool Disposed { get; private set; }

        public void SetTransform(TransformState state, Matrix value) { _transforms[state] = value; }
        public void SetTexture(int sampler, Texture texture) { }
        public void SetLight(int index, Light light) { }
        public void EnableLight(int index, bool enable) { }
        public void Clear(ClearFlags flags, Color4 color, float zdepth, int stencil) { }
        public void BeginScene() { Drawn.Clear(); }
        public void EndScene() { }
        public void Present() { }
        public void Dispose() { Disposed = true; }

        internal void Draw(Mesh mesh, int subset)
        {
            Drawn.Add(new DrawnSubset { Mesh = mesh, Subset = subset, World = _transforms[TransformState.World], Material = Material });
        }
    }

    public class Mesh : IDisposable
    {
        Device _device;
        ExtendedMaterial[] _materials;

        public int VertexCount { get; private set; }
        public int FaceCount { get; private set; }
        public VertexFormat VertexFormat { get; private set; }
        public bool Disposed { get; private set; }

        /// <summary>Reads a DirectX .x text mesh: its counts, the face colour of each material as its
        /// Diffuse, and whether it carries normals.</summary>
        public static Mesh FromStream(Device device, Stream stream, MeshFlags flags)
        {
            string text = Regex.Replace(new StreamReader(stream).ReadToEnd(), "(//|#).*", "");
            string[] tokens = text.Split(new[] { ' ', '\t', '\r', '\n', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            int at = Array.IndexOf(tokens, "Mesh");
            Action<string> after = name => at = Array.IndexOf(tokens, "{", Array.IndexOf(tokens, name, at)) + 1;
            Func<float> next = () => float.Parse(tokens[at++], CultureInfo.InvariantCulture);
            Mesh mesh = new Mesh { _device = device, VertexFormat = VertexFormat.Position };
            device.Meshes.Add(mesh);
            after("Mesh");
            mesh.VertexCount = (int)next();
            at += 3 * mesh.VertexCount;
            mesh.FaceCount = (int)next();
            for (int face = 0; face < mesh.FaceCount; face++)
                at += (int)next();
            after("MeshMaterialList");
            mesh._materials = new ExtendedMaterial[(int)next()];
            for (int i = 0; i < mesh._materials.Length; i++)
            {
                after("Material");
                float red = next(), green = next(), blue = next();
                mesh._materials[i].MaterialD3D.Diffuse = new Color4(next(), red, green, blue);
            }
            if (Array.IndexOf(tokens, "MeshNormals") >= 0)
                mesh.VertexFormat |= VertexFormat.Normal;
            return mesh;
        }

        public ExtendedMaterial[] GetMaterials() { return (ExtendedMaterial[])_materials.Clone(); }

        public Mesh Clean(CleanType type) { return Clone(_device, MeshFlags.Managed, VertexFormat); }

        public Mesh Clone(Device device, MeshFlags flags, VertexFormat format)
        {
            Mesh copy = (Mesh)MemberwiseClone();
            copy._device = device;
            copy.VertexFormat = format;
            device.Meshes.Add(copy);
            return copy;
        }

        public void ComputeNormals() { VertexFormat |= VertexFormat.Normal; }

        public void DrawSubset(int subset) { _device.Draw(this, subset); }

        public void Dispose() { Disposed = true; }
    }
}
