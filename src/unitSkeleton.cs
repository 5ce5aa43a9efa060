/*
 * Loads a posable skeleton from six embedded .x meshes and draws it with Direct3D 9 through
 * SlimDX. The constructor stores placement, scale and eye colour, then loads the skull, body,
 * upper arm, lower arm, hand and eye meshes, each cleaned, given vertex normals for lighting and
 * coloured through its materials. Property setters keep the caller's raw value for the getter and
 * store scaled angles or bounded positions, which Render reads. Render sets a world transform per
 * part: skull subsets, with two of them tilted by the jaw, then two eyes in skull space, and, when
 * a body is present, the torso and two arm chains, the left mirrored from the right. Dispose
 * releases the six meshes.
 */
using SlimDX;
using SlimDX.Direct3D9;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VirtualHaunt
{
    /// <summary>
    /// Owns six meshes created on the given device. Callers must call Dispose to release them,
    /// because the finalizer path frees nothing.
    /// </summary>
    public class unitSkeleton : IDisposable
    {
        /// <summary>
        /// Supplies the embedded .x files as streams to each Load method.
        /// </summary>
        readonly clsFunctions _functions = new clsFunctions();
        Device _device; float _scale;
        Mesh _meshSkull, _meshBody, _meshArmUpper, _meshArmLower, _meshHand, _meshEye;
        Material[] _meshSkullMaterials, _meshHandMaterials, _meshBodyMaterials, _meshArmUpperMaterials, _meshArmLowerMaterials, _meshEyeMaterials;
        Texture[] _meshSkullTextures, _meshHandTextures, _meshBodyTextures, _meshArmUpperTextures, _meshArmLowerTextures, _meshEyeTextures;
        /// <summary>
        /// _staticYPR is the rest orientation. _skullYPR is what Render uses: the rest orientation
        /// plus the scaled live offset. The _raw vectors keep caller input unscaled so that the
        /// getters return it as given.
        /// </summary>
        Vector3 _position, _staticYPR, _skullYPR, _leftArmYPR, _rightArmYPR, _eyesYPR,
            _rawSkullYPR = new Vector3(),   _rawLeftArmYPR = new Vector3(), _rawRightArmYPR = new Vector3(),  _rawEyesYPR = new Vector3();
        /// <summary>
        /// _jawPitch is the scaled angle that Render adds to skull subsets 0 and 1. _leftHand and
        /// _rightHand hold already-scaled angles.
        /// </summary>
        float _leftHand, _rightHand, _jawPitch, _rawJawPitch;
        Color _eyeColor = Color.Blue;
        bool _hasBody;
        int _ID;
        /// <summary>
        /// One full turn in radians, used by the static angle setters to wrap their input.
        /// </summary>
        const float rev = (2 * (float)Math.PI);
        /// <summary>
        /// Position bound: the X and Z setters accept only values strictly between -20 and 20.
        /// </summary>
        const float maxPos = 20;

        bool _enabled;
        bool _disposed;

        /// <summary>
        /// Creates a new Skeleton.
        /// </summary>
        public unitSkeleton(Device device, int skullID, Vector3 position, Vector3 direction, float scale, Color eyeColor, bool hasBody, bool enabled)
        {
            _device = device;
            _ID = skullID;
            _position = position;
            // The live skull orientation starts equal to the rest direction, so the head faces
            // direction until Yaw, Pitch or Roll is set.
            _staticYPR = direction; _skullYPR = _staticYPR;
            _scale = scale;
            _eyeColor = eyeColor;
            _hasBody = hasBody;
            _enabled = enabled;

            Console.WriteLine("...............Skeleton " + skullID + "..................");
            
            // Every load must finish before Render runs. LoadEyeMesh reads _eyeColor, which has to
            // be assigned above first.
            LoadSkullMesh();
            LoadBodyMesh();
            LoadArmUpperMesh();
            LoadArmLowerMesh();
            LoadHandMesh();
            LoadEyeMesh();
        }

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        /// <summary>
        /// The eye colour is written into material 2 only when the eye mesh is built, so a new
        /// colour takes effect only through a reload, which releases the old eye mesh first.
        /// </summary>
        public Color eyeColor { set { _eyeColor = value; _meshEye.Dispose(); LoadEyeMesh(); } }
        /// <summary>
        /// Changes whether Render draws the body and arms, and which lower bound positionY uses.
        /// The current Y is not rechecked against the new bound.
        /// </summary>
        public bool hasBody { set { _hasBody = value; } }
        public int ID { get { return _ID; } }

        /// <summary>
        /// Out-of-range values are ignored, not clamped: setting 25 leaves X at its previous value.
        /// </summary>
        public float positionX { get { return _position.X; }
            set { if (value < maxPos & value > -maxPos) _position.X = value; }}

        public float positionY { get { return _position.Y; }
            set
            {
                // With a body the lower bound is -10 (half of maxPos). So positionY = -12 is
                // dropped when a body is present but accepted without one.
                if (_hasBody) { if (value < maxPos & value > -(maxPos/2)) _position.Y = value; } //the body has not infinite height
                else if (value < maxPos & value > -maxPos) _position.Y = value;
            } }

        public float positionZ { get { return _position.Z; }
            set { if (value < maxPos & value > -maxPos) _position.Z = value; } }

        /// <summary>
        /// Assigns all three coordinates with no bounds check, unlike the per-axis setters.
        /// </summary>
        public Vector3 positionXYZ { get { return _position; } set { _position = value; } }

        public Vector3 staticYPR
        {
            get { return _staticYPR; }
            // Also replaces the whole live orientation, discarding any Yaw, Pitch or Roll offset
            // until those setters run again.
            set { _staticYPR = value; _skullYPR = value; }
        }
        public float staticYaw 
        { 
            get { return _staticYPR.X; }
            set 
            {  
                // Wraps by one turn only: 7 becomes 7 - 6.283 = 0.717, but 13 becomes 6.717, still
                // beyond a turn. Writing the skull component also drops any live yaw offset.
                if (value >= rev)
                    value = value - rev;
                else
                if (value <= -rev)
                    value = value + rev;
                _staticYPR.X = value;
                _skullYPR.X = _staticYPR.X;
            } 
        }
        public float staticPitch
        {
            get { return _staticYPR.Y; }
            set
            {
                // Same single-step wrap as staticYaw; the live pitch is reset to the new rest
                // pitch.
                if (value >= rev)
                    value = value - rev;
                else
                if (value <= -rev)
                    value = value + rev;
                _staticYPR.Y = value;
                _skullYPR.Y = _staticYPR.Y;
            }
        }
        public float staticRoll
        {
            get { return _staticYPR.Z; }
            set
            {
                // Same single-step wrap; the live roll is reset to the new rest roll.
                if (value >= rev)
                    value = value - rev;
                else
                if (value <= -rev)
                    value = value + rev;
                _staticYPR.Z = value;
                _skullYPR.Z = _staticYPR.Z;
            }
        }
        /// <summary>
        /// Live yaw offset, meant to be in -1..1. The raw value is always stored for the getter,
        /// but out-of-range input leaves the skull angle unchanged.
        /// </summary>
        public float Yaw 
        { 
            get { return _rawSkullYPR.X; } 
            set { _rawSkullYPR.X = value;
                // Yaw gain is 1, so an input of 0.5 turns the skull 0.5 rad away from its rest
                // yaw.
                if (value >= -1 & value <= 1) _skullYPR.X = value * 1 + _staticYPR.X;
            } 
        }
        public float Pitch
        {
            get { return _rawSkullYPR.Y; }
            set
            {
                _rawSkullYPR.Y = value;
                // Pitch gain is 0.3. With a rest pitch of 0.2, an input of 0.5 gives 0.2 + 0.15 =
                // 0.35 rad.
                if (value >= -1 & value <= 1) _skullYPR.Y = value * 0.3f + _staticYPR.Y;
            }
        }
        public float Roll
        {
            get { return _rawSkullYPR.Z; }
            set
            {
                _rawSkullYPR.Z = value;
                // Roll applies the same 0.3 gain on top of the rest roll.
                if (value >= -1 & value <= 1) _skullYPR.Z = value * 0.3f + _staticYPR.Z;
            }
        }
        public float JawPitch
        {
            get { return _rawJawPitch; }
            set
            {   _rawJawPitch = value;
                // Jaw opening: an input of 1 gives 0.35 rad, which Render adds to the skull pitch
                // for subsets 0 and 1 only.
                if (value >= -1 & value <= 1) _jawPitch = value * 0.35f;
            }
        }
        public float eyeYaw
        {
            get { return _rawEyesYPR.X; }
            set { _rawEyesYPR.X = value;
                // Eye angles have no rest offset. Input in -1..1 maps to at most ±0.3 rad relative
                // to the skull. Eye roll is never set, so it stays zero.
                if (value >= -1 & value <= 1) _eyesYPR.X = value * 0.3f;
            }
        }
        public float eyePitch
        {
            get { return _rawEyesYPR.Y; }
            set { _rawEyesYPR.Y = value;
                if (value >= -1 & value <= 1) _eyesYPR.Y = value * 0.3f;
            }
        }
        public float armRightTwist
        {
            get { return _rawRightArmYPR.Y; }
            // The arm setters have no range check. Twist and lift use a gain of 2, so 0.5 gives 1
            // rad.
            set { _rawRightArmYPR.Y = value; _rightArmYPR.Y = value * 2; }
        }
        public float armRightLift
        {
            get { return _rawRightArmYPR.X; }
            set { _rawRightArmYPR.X = value; _rightArmYPR.X = value * 2; }
        }
        public float armRightElbow
        {
            get { return _rawRightArmYPR.Z; }
            // Elbow gain is 1.6; Render negates this value to use it as the lower-arm yaw.
            set { _rawRightArmYPR.Z = value; _rightArmYPR.Z = value * 1.6f; }
        }
        public float armRightHand
        {
            get { return _rightHand; }
            // Stores the scaled angle (0.5 becomes 0.6). The getter returns that scaled value,
            // unlike the other arm properties, which return raw input.
            set { _rightHand = value * 1.2f; }
        }

        public float armLeftTwist
        {
            get { return _rawLeftArmYPR.Y; }
            // The left-side gains match the right side; Render negates the left twist to suit the
            // mirrored arm geometry.
            set { _rawLeftArmYPR.Y = value; _leftArmYPR.Y = value * 2; }
        }
        public float armLeftLift
        {
            get { return _rawLeftArmYPR.X; }
            set { _rawLeftArmYPR.X = value; _leftArmYPR.X = value * 2; }
        }
        public float armLeftElbow
        {
            get { return _rawLeftArmYPR.Z; }
            set { _rawLeftArmYPR.Z = value; _leftArmYPR.Z = value * 1.6f; }
        }
        public float armLeftHand
        {
            get { return _leftHand; }
            set { _leftHand = value * 1.2f; }
        }

        /// <summary>
        /// Marks the object disposed, then releases the six meshes. The texture arrays hold only
        /// null entries, so nothing else on the device is freed here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            _meshBody.Dispose();
            _meshSkull.Dispose();
            _meshArmUpper.Dispose();
            _meshArmLower.Dispose();
            _meshHand.Dispose();
            _meshEye.Dispose();
        }
        /// <summary>
        /// Only records the disposed state and releases nothing, so the meshes are freed only by
        /// the public Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                }
            }
            _disposed = true;
        }
        ~unitSkeleton()
        {
            Dispose(false);
        }

        /// <summary>
        /// Each part's world matrix is scale, then rotation, then translation. SlimDX multiplies
        /// row vectors on the left, so the leftmost factor applies first, and a child's local
        /// matrix goes before its parent's.
        /// </summary>
        public void Render()
        {
            for (int item = 0; item < _meshSkullMaterials.Length; item++)
            {
                // Subsets 0 and 1 add the jaw pitch to the skull pitch, so they open with
                // JawPitch; the other subsets follow the skull only.
                if (item < 2)
                    _device.SetTransform(TransformState.World, Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_skullYPR.X, _skullYPR.Y + _jawPitch, _skullYPR.Z) * Matrix.Translation(_position));
                else
                    _device.SetTransform(TransformState.World, Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_skullYPR.X, _skullYPR.Y, _skullYPR.Z) * Matrix.Translation(_position));

                _device.Material = _meshSkullMaterials[item];
                _device.SetTexture(0, _meshSkullTextures[item]);
                _meshSkull.DrawSubset(item);
            }

            // Eye local matrix: its own rotation, then the offset to the left socket. Combining it
            // with the skull matrix makes the eye follow head turns and tilts, and the skull scale
            // also scales the offset.
            Matrix eyeTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_eyesYPR.X, _eyesYPR.Y, _eyesYPR.Z) * Matrix.Translation(-0.25f, 0.34f, -0.54f);
            _device.SetTransform(TransformState.World, eyeTransform * Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_skullYPR.X, _skullYPR.Y, _skullYPR.Z) * Matrix.Translation(_position));
            for (int item = 0; item < _meshEyeMaterials.Length; item++)
            {
                _device.Material = _meshEyeMaterials[item];
                _device.SetTexture(0, _meshEyeTextures[item]);
                _meshEye.DrawSubset(item);
            }

            // Right eye: the same mesh and materials, with the socket offset mirrored to +0.25 on
            // X.
            eyeTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_eyesYPR.X, _eyesYPR.Y, _eyesYPR.Z) * Matrix.Translation(0.25f, 0.34f, -0.54f);
            _device.SetTransform(TransformState.World, eyeTransform * Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_skullYPR.X, _skullYPR.Y, _skullYPR.Z) * Matrix.Translation(_position));
            for (int item = 0; item < _meshEyeMaterials.Length; item++)
            {
                _device.Material = _meshEyeMaterials[item];
                _device.SetTexture(0, _meshEyeTextures[item]);
                _meshEye.DrawSubset(item);
            }

            // The body and arms are drawn only when hasBody is true; the skull and eyes are drawn
            // in every case.
            if (_hasBody)
            {
                // The torso turns only with the rest yaw, so live Yaw, Pitch and Roll move the
                // head but never the body.
                Matrix bodyTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_staticYPR.X, 0, 0) * Matrix.Translation(_position);
                _device.SetTransform(TransformState.World,bodyTransform);
                for (int item = 0; item < _meshBodyMaterials.Length; item++)
                {
                    _device.Material = _meshBodyMaterials[item];
                    _device.SetTexture(0, _meshBodyTextures[item]);
                    _meshBody.DrawSubset(item);
                }
                
                // Upper arm: yaw comes from twist, pitch from lift, plus a fixed roll of 1.4 rad.
                // It is placed at the shoulder offset in body space.
                Matrix upperArmTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_rightArmYPR.Y, _rightArmYPR.X, 1.4f) * Matrix.Translation(-1.14f, -1.3f, -0.1f);
                _device.SetTransform(TransformState.World, upperArmTransform * bodyTransform);
                _device.Material = _meshArmUpperMaterials[0];
                _device.SetTexture(0, _meshArmUpperTextures[0]);
                _meshArmUpper.DrawSubset(0);
                // The lower arm sits at the elbow offset in upper-arm space and bends by yaw with
                // the elbow angle negated. Chaining it after the upper-arm and body matrices
                // carries it with both.
                Matrix lowerArmTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_rightArmYPR.Z * -1, 0, 0) * Matrix.Translation(-1.96f, -0.1f, 0);
                _device.SetTransform(TransformState.World, lowerArmTransform * upperArmTransform * bodyTransform);
                _device.Material = _meshArmLowerMaterials[0];
                _device.SetTexture(0, _meshArmLowerTextures[0]);
                _meshArmLower.DrawSubset(0);
                // The hand sits at the wrist offset in lower-arm space and turns by pitch with the
                // stored hand angle.
                Matrix handTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(0, _rightHand, 0) * Matrix.Translation(-1.95f, -0.42f, -0.25f);
                _device.SetTransform(TransformState.World, handTransform * lowerArmTransform * upperArmTransform * bodyTransform);
                _device.Material = _meshHandMaterials[0];
                _device.SetTexture(0, _meshHandTextures[0]);
                _meshHand.DrawSubset(0);

                // The left upper arm reuses the same mesh, mirrored by a negative X scale. Twist
                // and the fixed roll are negated and the shoulder moves to +1.14, so the pose
                // mirrors the right side.
                upperArmTransform = Matrix.Scaling(_scale * (-1), _scale, _scale) * Matrix.RotationYawPitchRoll(_leftArmYPR.Y * -1, _leftArmYPR.X, -1.4f) * Matrix.Translation(1.14f, -1.3f, -0.1f);
                _device.SetTransform(TransformState.World, upperArmTransform * bodyTransform);
                _device.Material = _meshArmUpperMaterials[0];
                _device.SetTexture(0, _meshArmUpperTextures[0]);
                _meshArmUpper.DrawSubset(0);
                // The lower arm and hand reuse the right-side offsets unchanged, because the
                // mirrored upper-arm frame above already flips their X direction.
                lowerArmTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(_leftArmYPR.Z * -1, 0, 0) * Matrix.Translation(-1.96f, -0.1f, 0);
                _device.SetTransform(TransformState.World, lowerArmTransform * upperArmTransform * bodyTransform);
                _device.Material = _meshArmLowerMaterials[0];
                _device.SetTexture(0, _meshArmLowerTextures[0]);
                _meshArmLower.DrawSubset(0);
                handTransform = Matrix.Scaling(_scale, _scale, _scale) * Matrix.RotationYawPitchRoll(0, _leftHand, 0) * Matrix.Translation(-1.95f, -0.42f, -0.25f);
                _device.SetTransform(TransformState.World, handTransform * lowerArmTransform * upperArmTransform * bodyTransform);
                _device.Material = _meshHandMaterials[0];
                _device.SetTexture(0, _meshHandTextures[0]);
                _meshHand.DrawSubset(0);
            }
        }

        /// <summary>
        /// Every Load method follows the same steps: read the stream, take the materials, clean
        /// back faces, add normals if they are missing, then build the colour arrays.
        /// </summary>
        void LoadSkullMesh()
        {
            Stream stream = _functions.GetEmbeddedFile("VirtualHaunt", "resource.skeleton_skull_quad.x");
            // The managed pool lets Direct3D restore the mesh after a device reset.
            _meshSkull = Mesh.FromStream(_device, stream, MeshFlags.Managed);
            stream.Dispose();
            // Materials are read here from the freshly loaded mesh, before Clean replaces it and
            // the original is disposed.
            ExtendedMaterial[] meshMaterials = _meshSkull.GetMaterials();
            //load for lighting
            Mesh loaded = _meshSkull;
            // Clean returns a new mesh, so the loaded one is held in a local and disposed
            // afterwards to avoid leaking it.
            _meshSkull = _meshSkull.Clean(CleanType.BackFaces);
            loaded.Dispose();
            // A mesh without vertex normals is cloned with a normal component, and ComputeNormals
            // fills it so lighting can shade it. The normal-less mesh is then released.
            if ((_meshSkull.VertexFormat & VertexFormat.Normal) != VertexFormat.Normal)
            {
                Console.WriteLine("Normal mesh created");
                Mesh newMesh = _meshSkull.Clone(_device, MeshFlags.Managed, _meshSkull.VertexFormat | VertexFormat.Normal);
                newMesh.ComputeNormals();
                _meshSkull.Dispose();
                _meshSkull = newMesh;
            }
            Console.WriteLine("Skull: " + _meshSkull.VertexCount + " " + _meshSkull.FaceCount);

            // The arrays are sized to the file's material count, and Render draws one subset per
            // entry. Texture slots are left null, so the subsets draw untextured.
            if (meshMaterials != null && meshMaterials.Length > 0)
            {
                _meshSkullTextures = new Texture[meshMaterials.Length];
                _meshSkullMaterials = new Material[meshMaterials.Length];
                for (int i = 0; i < meshMaterials.Length; i++)
                {
                    _meshSkullMaterials[i] = meshMaterials[i].MaterialD3D;
                    // Materials 1 and 2 get Bisque and the rest AntiqueWhite. These indices match
                    // the subsets Render draws, where 0 and 1 move with the jaw.
                    if (i == 1 | i == 2)
                    {
                        _meshSkullMaterials[i].Diffuse = (Color4)Color.Bisque;
                    }
                    else
                    {
                        _meshSkullMaterials[i].Diffuse = (Color4)Color.AntiqueWhite;
                    }
                }
            }
        }

        /// <summary>
        /// Every body material is set to Bisque, so the colours in the file are overridden.
        /// </summary>
        void LoadBodyMesh()
        {
            Stream stream = _functions.GetEmbeddedFile("VirtualHaunt", "resource.skeleton_body_quad.x");
            _meshBody = Mesh.FromStream(_device, stream, MeshFlags.Managed);
            stream.Dispose();
            ExtendedMaterial[] meshMaterials = _meshBody.GetMaterials();
            //load for lighting
            Mesh loaded = _meshBody;
            _meshBody = _meshBody.Clean(CleanType.BackFaces);
            loaded.Dispose();
            if ((_meshBody.VertexFormat & VertexFormat.Normal) != VertexFormat.Normal)
            {
                Console.WriteLine("Normal mesh created");
                Mesh newMesh = _meshBody.Clone(_device, MeshFlags.Managed, _meshBody.VertexFormat | VertexFormat.Normal);
                newMesh.ComputeNormals();
                _meshBody.Dispose();
                _meshBody = newMesh;
            }
            Console.WriteLine("Body: " + _meshBody.VertexCount);
            
            if (meshMaterials != null && meshMaterials.Length > 0)
            {
                _meshBodyTextures = new Texture[meshMaterials.Length];
                _meshBodyMaterials = new Material[meshMaterials.Length];
                for (int i = 0; i < meshMaterials.Length; i++)
                {
                    _meshBodyMaterials[i] = meshMaterials[i].MaterialD3D;
                    _meshBodyMaterials[i].Diffuse = (Color4)Color.Bisque;
                }
            }
        }

        /// <summary>
        /// Render draws only subset 0 with material 0 of this mesh, for both arms.
        /// </summary>
        void LoadArmUpperMesh()
        {
            Stream stream = _functions.GetEmbeddedFile("VirtualHaunt", "resource.skeleton_arm_upper_quad.x");
            _meshArmUpper = Mesh.FromStream(_device, stream, MeshFlags.Managed);
            stream.Dispose();
            ExtendedMaterial[] meshMaterials = _meshArmUpper.GetMaterials();
            //load for lighting
            Mesh loaded = _meshArmUpper;
            _meshArmUpper = _meshArmUpper.Clean(CleanType.BackFaces);
            loaded.Dispose();
            if ((_meshArmUpper.VertexFormat & VertexFormat.Normal) != VertexFormat.Normal)
            {
                Console.WriteLine("Normal mesh created");
                Mesh newMesh = _meshArmUpper.Clone(_device, MeshFlags.Managed, _meshArmUpper.VertexFormat | VertexFormat.Normal);
                newMesh.ComputeNormals();
                _meshArmUpper.Dispose();
                _meshArmUpper = newMesh;
            }
            Console.WriteLine("ArmUpper: " + _meshArmUpper.VertexCount);
            
            if (meshMaterials != null && meshMaterials.Length > 0)
            {
                _meshArmUpperTextures = new Texture[meshMaterials.Length];
                _meshArmUpperMaterials = new Material[meshMaterials.Length];
                for (int i = 0; i < meshMaterials.Length; i++)
                {
                    _meshArmUpperMaterials[i] = meshMaterials[i].MaterialD3D;
                    _meshArmUpperMaterials[i].Diffuse = (Color4)Color.Bisque;
                }
            }
        }

        /// <summary>
        /// One lower-arm mesh serves both sides; only subset 0 is drawn.
        /// </summary>
        void LoadArmLowerMesh()
        {
            Stream stream = _functions.GetEmbeddedFile("VirtualHaunt", "resource.skeleton_arm_lower_quad.x");
            _meshArmLower = Mesh.FromStream(_device, stream, MeshFlags.Managed);
            stream.Dispose();
            ExtendedMaterial[] meshMaterials = _meshArmLower.GetMaterials();
            //load for lighting
            Mesh loaded = _meshArmLower;
            _meshArmLower = _meshArmLower.Clean(CleanType.BackFaces);
            loaded.Dispose();
            if ((_meshArmLower.VertexFormat & VertexFormat.Normal) != VertexFormat.Normal)
            {
                Console.WriteLine("Normal mesh created");
                Mesh newMesh = _meshArmLower.Clone(_device, MeshFlags.Managed, _meshArmLower.VertexFormat | VertexFormat.Normal);
                newMesh.ComputeNormals();
                _meshArmLower.Dispose();
                _meshArmLower = newMesh;
            }
            Console.WriteLine("Arm Lower: " + _meshArmLower.VertexCount);
            
            if (meshMaterials != null && meshMaterials.Length > 0)
            {
                _meshArmLowerTextures = new Texture[meshMaterials.Length];
                _meshArmLowerMaterials = new Material[meshMaterials.Length];
                for (int i = 0; i < meshMaterials.Length; i++)
                {
                    _meshArmLowerMaterials[i] = meshMaterials[i].MaterialD3D;
                    _meshArmLowerMaterials[i].Diffuse = (Color4)Color.Bisque;
                }
            }
        }

        /// <summary>
        /// One hand mesh serves both sides; only subset 0 is drawn.
        /// </summary>
        void LoadHandMesh()
        {
            Stream stream = _functions.GetEmbeddedFile("VirtualHaunt", "resource.skeleton_hand_quad.x");
            _meshHand = Mesh.FromStream(_device, stream, MeshFlags.Managed);
            stream.Dispose();
            ExtendedMaterial[] meshMaterials = _meshHand.GetMaterials();
            //load for lighting
            Mesh loaded = _meshHand;
            _meshHand = _meshHand.Clean(CleanType.BackFaces);
            loaded.Dispose();
            if ((_meshHand.VertexFormat & VertexFormat.Normal) != VertexFormat.Normal)
            {
                Console.WriteLine("Normal mesh created");
                Mesh newMesh = _meshHand.Clone(_device, MeshFlags.Managed, _meshHand.VertexFormat | VertexFormat.Normal);
                newMesh.ComputeNormals();
                _meshHand.Dispose();
                _meshHand = newMesh;
            }
            Console.WriteLine("Hand: " + _meshHand.VertexCount);
            
            if (meshMaterials != null && meshMaterials.Length > 0)
            {
                _meshHandTextures = new Texture[meshMaterials.Length];
                _meshHandMaterials = new Material[meshMaterials.Length];
                for (int i = 0; i < meshMaterials.Length; i++)
                {
                    _meshHandMaterials[i] = meshMaterials[i].MaterialD3D;
                    _meshHandMaterials[i].Diffuse = (Color4)Color.Bisque;
                }
            }
        }

        /// <summary>
        /// Runs from the constructor and again from the eyeColor setter, so it rebuilds the eye
        /// arrays as well as the mesh.
        /// </summary>
        void LoadEyeMesh()
        {
            Stream stream = _functions.GetEmbeddedFile("VirtualHaunt", "resource.skeleton_eye.x");
            _meshEye = Mesh.FromStream(_device, stream, MeshFlags.Managed);
            stream.Dispose();
            ExtendedMaterial[] meshMaterials = _meshEye.GetMaterials();
            //load for lighting
            Mesh loaded = _meshEye;
            _meshEye = _meshEye.Clean(CleanType.BackFaces);
            loaded.Dispose();
            if ((_meshEye.VertexFormat & VertexFormat.Normal) != VertexFormat.Normal)
            {
                Console.WriteLine("Normal mesh created");
                Mesh newMesh = _meshEye.Clone(_device, MeshFlags.Managed, _meshEye.VertexFormat | VertexFormat.Normal);
                newMesh.ComputeNormals();
                _meshEye.Dispose();
                _meshEye = newMesh;
            }
            Console.WriteLine("Eye: " + _meshEye.VertexCount);
            
            if (meshMaterials != null && meshMaterials.Length > 0)
            {
                _meshEyeTextures = new Texture[meshMaterials.Length];
                _meshEyeMaterials = new Material[meshMaterials.Length];
                for (int i = 0; i < meshMaterials.Length; i++)
                {
                    _meshEyeMaterials[i] = meshMaterials[i].MaterialD3D;
                    // Only material 2 takes the eye colour; the other eye materials keep the
                    // diffuse colour read from the file. One mesh is drawn for both eyes.
                    if (i == 2)
                        _meshEyeMaterials[i].Diffuse = (Color4)_eyeColor;
                }
            }
        }
    }
}
