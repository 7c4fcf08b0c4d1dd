/*
 * Builds a character from parts on one skeleton: parts that carry a copy of the root bone are
 * merged into a single skinned mesh, and other parts are instantiated as attachments on named
 * bones. Add and Remove only record combine items, attachments and texture overrides in lists.
 * CombineTo then rebuilds the mesh, bones, materials and optional texture atlas from those lists,
 * and instantiates any pending attachments. Awake must run first, since every bone and collider
 * lookup goes through the name maps it fills from rootBone. Attachments not parented to a bone are
 * moved each frame in LateUpdate by the follow driver made in Start, and Release or Dispose
 * destroys the assets the last combine produced.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using SpringDynamic;

public class SkinnedMeshCombiner : MonoBehaviour {
	/// <summary>
	/// Copied into the per-instance extra node name in Awake, so it must be changed before the
	/// component wakes for it to apply.
	/// </summary>
	public static string defaultExtraItemNode = null;
	private const int DefaultCombineAtlasWidth = 1024;
	private const int DefaultCombineAtlasHeight = 512;
	private const int DefaultCombineAtlasPadding = 0;

	private const string _externalNodeName = "extra";

	/// <summary>
	/// Joins several bone names inside one attachment bone name; _AttachBone splits on it to bind
	/// the attachment to more than one bone.
	/// </summary>
	private const string AttachementMutilBoneSeparator = "__";

	/// <summary>
	/// Result of the show-level check on an attachment child: NONE leaves it out, FIRST attaches it
	/// to the bone named like the child, and SECOND attaches it to the bone named like the child's
	/// first child.
	/// </summary>
	private enum AttachmentBoneChildLevel {
		NONE = 0,
		FIRST = 1,
		SECOND = 2
	}
	

	public Transform singleMountSlot;
	public Transform multiMountSlot1;
	public Transform multiMountSlot2;
	public Transform rootBone;
	public Transform mainSpace;
	public MeshAttach[] meshAttaches;
	public AttachFollowDriver attachFollowDriver;

	private Material _material;
	/// <summary>
	/// Maps each name to its transform for rootBone and all its descendants, filled once in Awake;
	/// every bone lookup by name goes through it.
	/// </summary>
	private Dictionary<string, Transform> _bipedBoneMapping = new Dictionary<string, Transform>();
	/// <summary>
	/// Body colliders by name, used to point the spring bones of cloned extra bones at the body's
	/// own colliders.
	/// </summary>
	private Dictionary<string, SpringDynamicCollider> _bipedColliderMapping = new Dictionary<string, SpringDynamicCollider>();
	private List<SkinnedMeshCombineItem> _combineItemList = new List<SkinnedMeshCombineItem>();
	private List<SkinnedMeshAttachment> _attachmentList = new List<SkinnedMeshAttachment>();
	private List<SkinnedMeshCombineTexture> _combineTextureList = new List<SkinnedMeshCombineTexture>();
	private List<SkinnedMeshExtraAttachment> _extraAttachmentList = new List<SkinnedMeshExtraAttachment>();

	private bool _combineMaterial;
	private bool _flutterInMovement = true;
	private bool _disposed = false;
	/// <summary>
	/// Names the child holding extra items in a combine prefab, and the node under rootBone's
	/// parent that follow-driven attachments are parented to; null or empty turns both lookups off.
	/// </summary>
	private string _extraItemNodeName;
	public bool combineMaterial {
		get {
			return _combineMaterial;
		}
		set {
			_combineMaterial = value;
		}
	}

	public string extraItemNodeName {
		get {
			return _extraItemNodeName;
		}
		set {
			_extraItemNodeName = value;
		}
	}

	/// <summary>
	/// Atlas size and padding apply only when combineMaterial is set, at the next CombineTo.
	/// </summary>
	private int _combineAtlasWidth = DefaultCombineAtlasWidth;
	private int _combineAtlasHeight = DefaultCombineAtlasHeight;
	private int _combineAtlasPadding;
	/// <summary>
	/// Mesh, materials and atlas from the last CombineTo, kept so Release can destroy them before
	/// the next combine.
	/// </summary>
	private Mesh _sharedMesh;
	private Material[] _materials;
	private Texture2D _atlas;

	#region LIFECYCLE

	private void Awake() {
		_extraItemNodeName = SkinnedMeshCombiner.defaultExtraItemNode;
		// GetComponentsInChildren includes rootBone itself. Dictionary.Add throws on a repeated
		// key, so bone names under rootBone must be unique.
		Transform[] bipDeschild = rootBone.GetComponentsInChildren<Transform>();
		foreach (Transform child in bipDeschild) {
			_bipedBoneMapping.Add(child.name, child);
			SpringDynamicCollider collider = child.GetComponent<SpringDynamicCollider>();
			if (collider != null) {
				// Keyed by the collider's object name, the same key used later when remapping
				// spring bone colliders.
				_bipedColliderMapping.Add(collider.name, collider);
			}
		}
	}

	private void Start() {
		// LateUpdate uses this driver, so follow-driven attachments start moving only after Start.
		attachFollowDriver = new AttachFollowDriver(mainSpace);
	}

	private void OnDestroy() {
		Dispose ();
	}

	private void OnTriggerEnter(Collider other) {
		RendererEnable(other, false);
	}

	private void OnTriggerExit(Collider other) {
		RendererEnable(other, true);
	}

	private void RendererEnable(Collider other, bool enabled) {
		Camera camera = other.GetComponent<Camera>();
		// Layer bit of this object; for layer 8 this is 2^8 = 256, the same value as 1 << 8.
		int layerMask = (int)Mathf.Pow(2, gameObject.layer);
		// Only a camera that draws this object's layer hides or shows it; any other collider is
		// ignored.
		if (camera != null && (camera.cullingMask & layerMask) == layerMask) {
			Renderer[] rendererList = GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in rendererList) {
				renderer.enabled = enabled;
			}
		}
	}

	#endregion

	#region DISPOSABLE

	/// <summary>
	/// Second and later calls do nothing because of _disposed. Release destroys generated assets,
	/// and Clear disposes and empties every list.
	/// </summary>
	private void Dispose(bool disposing) {
		if (!_disposed) {
			if (disposing) {
				Release();
				Clear();
			}
			_disposed = true;
		}
	}

	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	/// <summary>
	/// Takes effect at the next CombineTo that packs an atlas.
	/// </summary>
	public void SetCombineAtlasSize(int width, int height) {
		_combineAtlasWidth = width;
		_combineAtlasHeight = height;
	}

	public void SetCombineAtlasPadding(int padding) {
		_combineAtlasPadding = padding;
	}

	public void SetCombineAtlasParams(int width, int height, int padding) {
		SetCombineAtlasSize(width, height);
		SetCombineAtlasPadding(padding);
	}

	/// <summary>
	/// Returns null for a name not found under rootBone.
	/// </summary>
	public Transform GetBipedBone(string boneName) {
		Transform bone = null;
		if (_bipedBoneMapping.TryGetValue(boneName, out bone)) {
			return bone;
		}
		return null;
	}

	/// <summary>
	/// The setter changes the stored value only when rootBone's parent has a SpringDynamicRoot;
	/// otherwise the assignment is dropped. _AddCombineItem compares this value with the root's
	/// value to decide whether cloned spring bones get that root.
	/// </summary>
	public bool flutterInMovement {
		get {
			return _flutterInMovement;
		}
		set {
			if (rootBone.parent != null) {
				SpringDynamicRoot springRoot = rootBone.parent.GetComponent<SpringDynamicRoot>();
				if (springRoot != null) {
					springRoot.flutterInMovement = value;
					_flutterInMovement = value;
				}
			}
		}
	}

	public void Add(GameObject item) {
		Add(item, 0);
	}

	public void Add(GameObject item, int meshMask) {
		Add (item, meshMask, 0);
	}

	/// <summary>
	/// A prefab with a child named like rootBone carries its own skeleton copy and is merged into
	/// the mesh, with meshMask choosing its renderers. Any other prefab becomes an attachment, and
	/// meshMask is read as a follow type.
	/// </summary>
	public void Add(GameObject item, int meshMask, int showLevel) {
		Transform item_transform = item.transform;
		Transform bone = item_transform.Find(rootBone.name);
		if (bone != null) {
			_AddCombineItem(item, meshMask);
		} else {
			// Attachments use the mask as a follow type; 0 becomes the default, which _AttachBone
			// treats as "parent directly to a single bone".
			_AddAttachment(item, meshMask == 0 ? AttachFollowType.DEFAULT : meshMask, showLevel);
		}
	}

	/// <summary>
	/// Registers a texture, or renames its holder if the texture is already registered. At
	/// CombineTo, any material whose name equals holderName is cloned with this texture as its main
	/// texture. A texture keeps one holder name, so a later call replaces the earlier one.
	/// </summary>
	public void Add(Texture2D texture, string name) {
		SkinnedMeshCombineTexture combineTexture = _combineTextureList.Find(t => t.textrue == texture);
		if (combineTexture == null) {
			Debug.LogError("Add(Texture2D texture, string name)" + name + ">>" + texture.name);
			combineTexture = new SkinnedMeshCombineTexture();
			combineTexture.textrue = texture;
			_combineTextureList.Add(combineTexture);
		}
		combineTexture.holderName = name;
	}

	public Vector3 GetBonePosition(string boneName) {
		Transform boneTransform;
		if (_bipedBoneMapping.TryGetValue(boneName, out boneTransform)) {
			return boneTransform.position;
		}
		// Unknown names fall back to this object's position.
		return transform.position;
	}

	/// <summary>
	/// Builds a combine item from a prefab. It picks renderers by mask, maps their bones onto the
	/// body skeleton, clones bones the body lacks, and records the extra items the prefab carries.
	/// Nothing is merged here; CombineTo reads the sub items.
	/// </summary>
	private void _AddCombineItem(GameObject item, int meshMask) {
		SkinnedMeshCombineItem combineItem = _combineItemList.Find(obj => obj.prefab == item);
		if (combineItem !=null) {
			// Adding the same prefab with the same mask changes nothing; a different mask disposes
			// the old entry and rebuilds it.
			if(combineItem.meshMask == meshMask) return;
			combineItem.Dispose();
			_combineItemList.Remove(combineItem);
		}
		combineItem = new SkinnedMeshCombineItem();
		combineItem.prefab = item;
		combineItem.meshMask = meshMask;
		_combineItemList.Add(combineItem);
		// Mask 0 keeps the prefab registered with no sub items, so it adds no mesh and its extra
		// items are not read.
		if (meshMask == 0) return;
		SkinnedMeshRenderer[] skinnedRendererList = item.GetComponentsInChildren<SkinnedMeshRenderer>();
		Dictionary<string, Transform> boneExtraMapping = new Dictionary<string, Transform>();
		foreach (SkinnedMeshRenderer renderer in skinnedRendererList) {
			// A renderer whose name ends in _N is kept only if bit N-1 is set in the mask. Names
			// without a numeric suffix are kept, a suffix of 0 is skipped, and a negative mask
			// skips this filter. Example: body_3 gives 1 << (3 - 1) = 4, which mask 5 (binary 101)
			// keeps and mask 2 skips.
			if(meshMask > 0) {
				string[] results = renderer.name.Split('_');
				int result;
				if(results.Length > 1 && int.TryParse(results[results.Length-1], out result)) {
					if(result == 0) continue;
					// Subtraction binds tighter than the shift, so this is 1 << (result - 1).
					int meshFilter = 1 << result - 1;
					if((meshMask & meshFilter) == 0) continue;
				}
			}
			Mesh mesh = renderer.sharedMesh;
			Transform[] boneList = renderer.bones;
			int subMeshCount = mesh.subMeshCount;
			int boneCount = boneList.Length;
			SkinnedMeshCombineSubItem subItem = new SkinnedMeshCombineSubItem();
			// In atlas mode the first renderer's material is cloned once as the shared material.
			// Each material slot contributes the mesh UVs and its main texture as one packing
			// entry, and PackTextures matches the two by index.
			if (_combineMaterial) {
				if (_material == null) {
					_material = GameObject.Instantiate(renderer.sharedMaterial);
				}
				foreach (Material material in renderer.sharedMaterials) {
					subItem.uvsList.Add(mesh.uv);
					subItem.textureList.Add(material.mainTexture as Texture2D);
				}
			} else {
				subItem.materialList.AddRange(renderer.sharedMaterials);
			}
			List<Transform> refBoneList = new List<Transform>();
			for (int i = 0; i < boneCount; i++){
				Transform bone = boneList[i];
				Transform refBone = GetBipedBone(bone.name);
				// A bone the body lacks is first searched among bones already cloned for this
				// prefab, so sibling renderers share one clone.
				if (refBone == null && !boneExtraMapping.TryGetValue(bone.name, out refBone)) {
					// Otherwise the loop walks up until a parent's name is a body bone, clones the
					// subtree below it under that body bone, and takes the matching bone from the
					// clone. If no ancestor matches, refBone stays null and null enters the bone
					// list.
					for (Transform tempBone = bone; tempBone.parent != null; tempBone = tempBone.parent) {
						Transform parentBone;
						if (_bipedBoneMapping.TryGetValue(tempBone.parent.name, out parentBone)) {
							Transform child = _InstantiateGameObject(tempBone, parentBone);
							subItem.extraBoneRootList.Add(child);
							Transform[] itemBoneList = child.GetComponentsInChildren<Transform>();
							foreach (Transform itemBone in itemBoneList) {
								// Every cloned transform is recorded by name, so later bones in
								// the same subtree resolve from the map without another clone.
								boneExtraMapping[itemBone.name] = itemBone;
								if (itemBone.name == bone.name) {
									refBone = itemBone;
								}
							}
							SpringDynamicBone[] springBoneList = child.GetComponentsInChildren<SpringDynamicBone>();
							foreach (SpringDynamicBone springBone in springBoneList) {
								if (springBone.colliders != null) {
									List<SpringDynamicCollider> colliders = new List<SpringDynamicCollider>();
									// Colliders are swapped for the body's colliders of the same
									// name; ones with no body match are dropped from the array.
									foreach (SpringDynamicCollider collider in springBone.colliders) {
										if (collider == null) {
											Debug.LogWarning("SpringDynamicBone [" + springBone.name + "] Error: Collider Missing!");
											continue;
										}
										string colliderName = collider.name;
										SpringDynamicCollider refCollider = null;
										if (_bipedColliderMapping.TryGetValue(colliderName, out refCollider)) {
											colliders.Add(refCollider);
										}
									}
									springBone.colliders = colliders.ToArray();
								}
								// Cloned spring bones are bound to the body's spring root only
								// when its flutter setting matches the value kept here.
								if (rootBone.parent.GetComponent<SpringDynamicRoot>() != null 
									&& rootBone.parent.GetComponent<SpringDynamicRoot>().flutterInMovement == _flutterInMovement) {
									springBone.root = rootBone.parent;
								}
							}
							// Stops at the first body-bone ancestor, so one subtree is cloned per
							// missing bone.
							break;
						}
					}
				}
				refBoneList.Add(refBone);
			}

			subItem.mesh = mesh;
			// Adds one combine instance per submesh, each followed by a full copy of the mapped
			// bones. A mesh with 2 submeshes and 30 bones adds 2 instances and 60 bone entries.
			for (int i = 0; i < subMeshCount; i++) {
				CombineInstance combineInstance = new CombineInstance();
				combineInstance.mesh = mesh;
				combineInstance.subMeshIndex = i;
				subItem.combineInstanceList.Add(combineInstance);
				subItem.boneList.AddRange(refBoneList);
			}
			combineItem.subItemList.Add(subItem);
		}

		// Each child of the extra node becomes an attachment bound to the bone named like that
		// child; CombineTo instantiates them.
		if (!string.IsNullOrEmpty(_extraItemNodeName)) {
			Transform extraItemTrans = item.transform.Find (_extraItemNodeName);
			if (extraItemTrans != null) {
				foreach (Transform child in extraItemTrans) {
					SkinnedMeshAttachment attachment = new SkinnedMeshAttachment ();
					attachment.itemPrefab = child.gameObject;
					attachment.attachBoneName = child.name;
					combineItem.extraItemList.Add (attachment);
				}
			}
		}
	}

	/// <summary>
	/// A prefab already in the list only gets its follow type updated. A prefab with a skinned
	/// renderer is attached whole; otherwise each direct child is its own attachment, filtered by
	/// the show level.
	/// </summary>
	private void _AddAttachment(GameObject item, int followType, int showLevel) {
		int attachmentIndex = _attachmentList.FindIndex (obj => obj.itemPrefab == item);
		if (attachmentIndex != -1) {
			_attachmentList [attachmentIndex].followInfo.followType = followType;
			return;
		}
		SkinnedMeshRenderer skinnedRenderer = item.GetComponentInChildren<SkinnedMeshRenderer>();
		if (skinnedRenderer != null) {
			Transform child = skinnedRenderer.rootBone;
			// Climbs from the renderer's root bone to the prefab's direct child, then attaches to
			// the body bone named like that child with the default follow type, whatever
			// followType was given.
			while (child.parent != item.transform) {
				child = child.parent;
			}
			AddAttachment(item.gameObject, child.name, AttachFollowType.DEFAULT);
		} else {
			List<SkinnedMeshAttachment> removeList = new List<SkinnedMeshAttachment>();

			foreach(Transform child in item.transform) {
				// Children named level_N compare N with showLevel. With showLevel 3, level_2 is
				// shown and bound to the bone named like its first child; with showLevel 0 or 1 it
				// is left out. Any other name is bound to the bone of its own name.
				SkinnedMeshCombiner.AttachmentBoneChildLevel childState = _checkAttachementShowStateByShowLevel(child.gameObject, showLevel);
				SkinnedMeshAttachment attachment = _attachmentList.Find(obj => obj.itemPrefab == child.gameObject);
				if(attachment == null) {
					if(childState > SkinnedMeshCombiner.AttachmentBoneChildLevel.NONE) {
						Transform last_child = childState == SkinnedMeshCombiner.AttachmentBoneChildLevel.SECOND ? child.GetChild(0) : child;
						AddAttachment(child.gameObject, last_child.name, followType);
					}
				} else {
					// A listed child that is now hidden is collected, then disposed and removed
					// after the loop. A shown one keeps its object and takes the new follow type.
					if (childState <= SkinnedMeshCombiner.AttachmentBoneChildLevel.NONE) {
						removeList.Add(attachment);
					} else {
						attachment.followInfo.followType = followType;
					}
				}
			}
			//清除旧数据
			foreach(SkinnedMeshAttachment attachment in removeList) {
				attachment.Dispose();
				_attachmentList.Remove(attachment);
			}
		}
	}

	/// <summary>
	/// Only records the attachment; _AttachBone instantiates the object during CombineTo.
	/// </summary>
	private void AddAttachment(GameObject item, string attachBoneName, int followType) {
		SkinnedMeshAttachment attachment = new SkinnedMeshAttachment ();
		attachment.itemPrefab = item.gameObject;
		attachment.attachBoneName = attachBoneName;
		attachment.followInfo.followType = followType;
		_attachmentList.Add (attachment);
	}

	/// <summary>
	/// isInstantiation means item is already a scene object and is used as given. attachImmediate
	/// instantiates it now; otherwise it is only recorded.
	/// </summary>
	public void AddExtraAttachment(GameObject item, string[] attachBoneNames, AttachFollowInfo followInfo, bool attachImmediate, bool isInstantiation, bool isAttachOnBone, string extraNodeName) {
		SkinnedMeshExtraAttachment attachment = new SkinnedMeshExtraAttachment();
		attachment.itemPrefab = item.gameObject;
		attachment.attachBoneNames = attachBoneNames;
		attachment.followInfo = followInfo;
		attachment.isInstantiation = isInstantiation;
		attachment.attachNodeName = extraNodeName;
		attachment.isAttachOnBone = isAttachOnBone;
		_extraAttachmentList.Add(attachment);
		if (attachImmediate) {
			_AttachBoneExtra(attachment);
		}
	}

	/// <summary>
	/// Matches on the instantiated object, not the prefab, so this works only after the attachment
	/// has been created. Regular attachments are checked before extra ones.
	/// </summary>
	public void setAttachmentLookAtTarget(GameObject item, Transform target) {
		SkinnedMeshAttachment _attachment = _attachmentList.Find (t => t.itemObject == item);
		SkinnedMeshExtraAttachment _extraAttachment = _extraAttachmentList.Find (t => t.itemObject == item);
		if (_attachment != null) {
			_attachment.followInfo.lookAtTarget = target;
		} else if (_extraAttachment != null) {
			_extraAttachment.followInfo.lookAtTarget = target;
		} else {
			Debug.LogError ("setAttachmentLookAtTarget Error!" + (item == null ? "null" : item.name));
		}
	}

	/// <summary>
	/// Uses the same root-bone test as Add to pick which list to search; _ListRemove disposes the
	/// first matching entry.
	/// </summary>
	public void Remove(GameObject item) {
		Transform item_transform = item.transform;
		Transform bone = item_transform.Find(rootBone.name);
		if (bone != null) {
			_ListRemove(_combineItemList, combineItem => combineItem.prefab == item);
			if (!string.IsNullOrEmpty(_extraItemNodeName)) {
				Transform extraItemTrans = item.transform.Find (_extraItemNodeName);
				if (extraItemTrans != null) {
					foreach (Transform child in extraItemTrans) {
						_ListRemove (_attachmentList, attachment => attachment.itemPrefab == child.gameObject);
					}
				}
			}
		} else {
			SkinnedMeshRenderer skinnedRenderer = item.GetComponentInChildren<SkinnedMeshRenderer>();
			if (skinnedRenderer != null) {
				_ListRemove(_attachmentList, attachment => attachment.itemPrefab == item);
			} else {
				foreach(Transform child in item.transform) {
					_ListRemove(_attachmentList, attachment => attachment.itemPrefab == child.gameObject);
				}
			}
		}
	}

	public void Remove(Texture2D texture) {
		_ListRemove (_combineTextureList, combineTexture => (combineTexture.textrue == texture));
	}

	public void RemoveExtraAttachment(GameObject item) {
		_ListRemove (_extraAttachmentList, attachment => attachment.itemPrefab == item);
	}

	/// <summary>
	/// Disposes every entry that implements IDisposable before emptying each list; the generated
	/// mesh and materials are left to Release.
	/// </summary>
	public void Clear() {
		_ListClear (_combineItemList);
		_ListClear (_attachmentList);
		_ListClear (_combineTextureList);
		_ListClear (_extraAttachmentList);
	}

	public void CombineTo(SkinnedMeshRenderer renderer) {
		CombineTo(renderer, null);
	}

	/// <summary>
	/// Release runs first, so the previous mesh, materials and atlas are destroyed before new ones
	/// replace them.
	/// </summary>
	public void CombineTo(SkinnedMeshRenderer renderer, string meshName) {
		Release ();
		List<CombineInstance> combineInstanceList = new List<CombineInstance>();
		List<Material> materialList = new List<Material>();
		List<Transform> boneList = new List<Transform>();
		List<Texture2D> textureList = new List<Texture2D>();
		List<Vector2[]> uvsList = new List<Vector2[]>();
		List<Material> clearMaterialList = new List<Material> ();
		BlendShapeCombiner blendShapeCombiner = new BlendShapeCombiner();
		foreach (SkinnedMeshCombineItem item in _combineItemList) {
			foreach (SkinnedMeshCombineSubItem subItem in item.subItemList) {
				// Sub items with no submeshes add nothing, so their materials, bones and UV
				// entries are skipped along with them.
				if (subItem.combineInstanceList.Count == 0) continue;
				combineInstanceList.AddRange(subItem.combineInstanceList);
				List<Material> tMaterialList = new List<Material>();
				bool hasCombineTexture = false;
				foreach (Material material in subItem.materialList) {
					// Materials are matched to texture overrides by name. Each match is a fresh
					// clone, so the source material keeps its texture.
					SkinnedMeshCombineTexture combineTexture = _combineTextureList.Find(t => t.holderName == material.name);
					if (combineTexture != null) {
						Material tMaterial = GameObject.Instantiate(material);
						tMaterial.mainTexture = combineTexture.textrue;
						tMaterialList.Add(tMaterial);
						clearMaterialList.Add(tMaterial);
						hasCombineTexture = true;
					} else {
						tMaterialList.Add(material);
					}
				}
				// Replacement materials are used only if at least one material matched a texture
				// holder name; then unmatched materials of that sub-item keep their original material.
				if(hasCombineTexture) { 
					materialList.AddRange(tMaterialList);
				} else {
					materialList.AddRange(subItem.materialList);
				}
				boneList.AddRange(subItem.boneList);
				textureList.AddRange(subItem.textureList);
				uvsList.AddRange(subItem.uvsList);
				blendShapeCombiner.Combine(subItem.mesh);
			}
			// Extra items of this combine item are instantiated now; _AttachBone skips entries
			// that were already instantiated.
			foreach(SkinnedMeshAttachment attachment in item.extraItemList) {
				_AttachBone(attachment);
			}
		}
		// With combineMaterial set, the instances merge into one submesh for the single shared
		// material; otherwise each instance stays its own submesh for the material list.
		Mesh combineMesh = CombinMeshes(combineInstanceList);
		if(meshName != null) combineMesh.name = meshName;
		// Blend shapes gathered from each sub item's mesh are written onto the merged mesh.
		blendShapeCombiner.CombineTo(combineMesh);
		renderer.sharedMesh = combineMesh;
		renderer.bones = boneList.ToArray();
		renderer.rootBone = rootBone;
		if (_combineMaterial) {
			if (_material != null) {
				Texture2D atlas;
				// UVs remapped into the packed atlas replace the merged mesh's UVs.
				Vector2[] uvs = PackTextures(textureList, uvsList, out atlas);
				_material.mainTexture = atlas;
				_atlas = atlas;
				renderer.material = _material;
				renderer.sharedMesh.uv = uvs;
			}
		} else {
			renderer.materials = materialList.ToArray();
		}
		//Attach Object
		foreach (SkinnedMeshAttachment attachment in _attachmentList) {
			// Listed attachments are instantiated after the mesh is built; ones already created
			// are left as they are.
			_AttachBone(attachment);
		}
		// Kept so the next Release or CombineTo destroys them.
		_sharedMesh = renderer.sharedMesh;
		_materials = renderer.materials;
		foreach(Material material in clearMaterialList) {
			DestroyImmediate(material);
		}
    
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame; the references are nulled so a second call does
	/// nothing.
	/// </summary>
	public void Release() {
		if (_sharedMesh != null) {
			Destroy(_sharedMesh);
			_sharedMesh = null;
		}
		if (_materials != null) {
			foreach(Material material in _materials) {
				Destroy(material);
			}
			_materials = null;
		}
		if (_atlas != null) {
			Destroy(_atlas);
			_atlas = null;
		}
	}
  

	/// <summary>
	/// Builds follow info from the arguments and always attaches immediately; offsetLocal picks
	/// local or world offsets.
	/// </summary>
	public void AddExtraAttachment(GameObject item, string[] attachBoneNames, int followType, Vector3 positionOffset, Vector3 rotationOffset, Transform lookAtTarget, bool offsetLocal, bool isInstantiation, bool isAttachOnBone, string extraNodeName) {
		AttachFollowInfo followInfo = new AttachFollowInfo();
		followInfo.followType = followType;
		followInfo.positionOffset = positionOffset;
		followInfo.rotationOffset = rotationOffset;
		followInfo.lookAtTarget = lookAtTarget;
		followInfo.offsetType = offsetLocal ? OffsetSpaceType.Local : OffsetSpaceType.WORLD;
		AddExtraAttachment(item, attachBoneNames, followInfo, true, isInstantiation, isAttachOnBone, extraNodeName);
	}

	public void AddExtraAttachment(GameObject item, string[] attachBoneNames, int followType, Vector3 positionOffset, Vector3 rotationOffset) {
		// Defaults to no look target, world offsets, a cloned prefab, no parenting to a bone, and
		// the default extra node.
		AddExtraAttachment(item, attachBoneNames, followType, positionOffset, rotationOffset, null, false, false, false, null);
	}

	public void AddExtraAttachment(GameObject item, string[] attachBoneNames, Vector3 positionOffset, Vector3 rotationOffset) {
		AddExtraAttachment(item, attachBoneNames, AttachFollowType.DEFAULT, positionOffset, rotationOffset);
	}

	public void AddExtraAttachment(GameObject item, Vector3 positionOffset, Vector3 rotationOffset) {
		// Without bone names the item is parented to the extra node under this object, which is
		// also its follow item.
		AddExtraAttachment(item, null, AttachFollowType.DEFAULT, positionOffset, rotationOffset);
	}

	public void AddAttachmentXZRotationFrozen(GameObject item, string[] attachBoneNames, Vector3 positionOffset, Vector3 rotationOffset, Transform lookAtTarget,  bool isInstantiation, bool isAttachOnBone) {
		// Same as the full overload, with the FROZEN_XZ_ROTATION follow type and world offsets.
		AddExtraAttachment(item, attachBoneNames, AttachFollowType.FROZEN_XZ_ROTATION, positionOffset, rotationOffset, lookAtTarget, false, isInstantiation, isAttachOnBone, null);
	}

	public void SetMainSpace(Transform trans) {
		mainSpace = trans;
		if (attachFollowDriver != null) {
			attachFollowDriver.SetMainSpace(mainSpace);
		}
		// meshAttaches must be assigned; each entry is reparented to the new space.
		for (int i = 0; i < meshAttaches.Length; i++) {
			meshAttaches[i].SetParentTrans(mainSpace);
		}
	}

	/// <summary>
	/// Runs after animation each frame and moves every instantiated attachment not parented to a
	/// bone. It makes three passes: extra attachments, regular ones, then the combine items' extra
	/// items.
	/// </summary>
	private void LateUpdate() {
		foreach (var attachment in _extraAttachmentList) {
			if (attachment.isAttachOnBone || attachment.itemObject == null) continue;
			attachFollowDriver.follow(attachment.itemObject.transform, attachment.followInfo);
		}
		foreach (var attachment in _attachmentList) {
			if (attachment.isAttachOnBone || attachment.itemObject == null) continue;
			attachFollowDriver.follow(attachment.itemObject.transform, attachment.followInfo);
		}
		foreach (var combineItem in _combineItemList) {
			foreach (var attachment in combineItem.extraItemList) {
				if (attachment.isAttachOnBone || attachment.itemObject == null) continue;
				attachFollowDriver.follow (attachment.itemObject.transform, attachment.followInfo);
			}
		}
	}

	private Mesh CombinMeshes(List<CombineInstance> combineInstanceList) {
		Mesh combinedMesh = new Mesh();
		// useMatrices is false, so each mesh is taken in its own local space with no transform
		// applied.
		combinedMesh.CombineMeshes(combineInstanceList.ToArray(), _combineMaterial, false);
		return combinedMesh;
	}

	private Vector2[] PackTextures(List<Texture2D> textureList, List<Vector2[]> uvsList, out Texture2D atlas) {
		atlas = new Texture2D(_combineAtlasWidth, _combineAtlasHeight);
		// rects follow textureList order, so rects[i] is the atlas area for uvsList[i].
		Rect[] rects = atlas.PackTextures(textureList.ToArray(), _combineAtlasPadding);
		List<Vector2> uvs = new List<Vector2>();
		for (int i = 0; i < uvsList.Count; i++) {
			Vector2[] skinnedUVs = uvsList[i];
			for (int j = 0; j < skinnedUVs.Length; j++) {
				Vector2 skinnedUV = skinnedUVs[j];
				// Maps each UV into its texture's rect: with xMin 0.5, xMax 1 and u 0.2, the new u
				// is 0.6.
				float u = Mathf.Lerp(rects[i].xMin, rects[i].xMax, skinnedUV.x);
				float v = Mathf.Lerp(rects[i].yMin, rects[i].yMax, skinnedUV.y);
				uvs.Add(new Vector2(u, v));
			}   
		}
		return uvs.ToArray();
	}

	/// <summary>
	/// Instantiates an attachment once; later calls skip it because itemObject is already set.
	/// </summary>
	private void _AttachBone(SkinnedMeshAttachment attachment) {
		if (attachment.itemObject == null) {
			Transform boneTransform;
			List<Transform> bones = new List<Transform>();
			int type;
			// attachBoneName may carry a follow type after @ and several bones joined by the
			// separator. A name like head__neck@2 sets follow type 2 and binds head and neck.
			// Names missing from the body are skipped.
			string[] reMatches = Regex.Split(attachment.attachBoneName, "@");
			if(reMatches.Length > 1 && int.TryParse(reMatches[1], out type)){
				attachment.followInfo.followType = type;
			}
			string[] boneNames = Regex.Split(reMatches[0], AttachementMutilBoneSeparator);
			foreach (string name in boneNames) {
				Transform bone = null;
				if (_bipedBoneMapping.TryGetValue(name, out bone)) {
					bones.Add(bone);
				}
			}
			attachment.bones = bones.ToArray();
			// Only a single resolved bone with the default follow type parents the object to the bone;
			// everything else is moved each frame by the follow driver in LateUpdate.
			if (bones.Count == 1 && attachment.followInfo.followType == AttachFollowType.DEFAULT) {
				boneTransform = bones[0];
				attachment.isAttachOnBone = true;
			} else {
				// Follow-driven items go under the named node below rootBone's parent, or under
				// that parent itself when the node is missing or unnamed.
				Transform node = string.IsNullOrEmpty(_extraItemNodeName) ? null : rootBone.parent.Find(_extraItemNodeName);
				boneTransform = node != null ? node : rootBone.parent;
				attachment.isAttachOnBone = false;
			}
			// With no resolved bone, the parent transform itself is followed.
			if (bones.Count <= 0) {
				attachment.followInfo.followItems = new Transform[]{boneTransform};
			} else {
				attachment.followInfo.followItems = bones.ToArray();
			}
			GameObject itemObject = _InstantiateGameObject(attachment.itemPrefab, boneTransform);
			// The layer is copied to every descendant, inactive ones included, so cameras cull the
			// item like its parent.
			foreach(Transform child in itemObject.GetComponentsInChildren<Transform>(true)) {
				child.gameObject.layer = boneTransform.gameObject.layer;
			}
			attachment.itemObject = itemObject;
		}
	}

	/// <summary>
	/// Only a name of exactly two parts, level and a number, is gated by show level. SECOND
	/// requires showLevel above 0 and N at most showLevel.
	/// </summary>
	private AttachmentBoneChildLevel _checkAttachementShowStateByShowLevel(GameObject item, int showLevel) {
		string pattern = "level";
		string[] results = item.name.Split('_');
		int itemShowLevel;
		if(results.Length == 2 && results[0] == pattern && int.TryParse(results[results.Length - 1], out itemShowLevel)){
			return showLevel > 0 && itemShowLevel <= showLevel ? AttachmentBoneChildLevel.SECOND : AttachmentBoneChildLevel.NONE;
		}
		return AttachmentBoneChildLevel.FIRST;
	}

	/// <summary>
	/// Works like _AttachBone, but bone names come as an array and isAttachOnBone is the caller's
	/// request, which stays true only with exactly one resolved bone.
	/// </summary>
	private void _AttachBoneExtra(SkinnedMeshExtraAttachment attachment) {
		if (attachment.itemObject == null) {
			Transform boneTransform;
			List<Transform> bones = new List<Transform>();
			// Without bone names the item goes under the extra node, which is also its follow
			// item; isAttachOnBone keeps the value the caller passed.
			if (attachment.attachBoneNames == null || attachment.attachBoneNames.Length <= 0) {
				GameObject nodeObject = _getExtraNode(attachment);
				boneTransform = nodeObject.transform;
				bones.Add(boneTransform);
				attachment.bones = bones.ToArray();
				attachment.followInfo.followItems = bones.ToArray();
			} else {
				foreach (string name in attachment.attachBoneNames) {
					Transform bone = null;
					if (_bipedBoneMapping.TryGetValue(name, out bone)) {
						bones.Add(bone);
					}
				}
				attachment.bones = bones.ToArray();
				if (bones.Count == 1 && attachment.isAttachOnBone) {
					boneTransform = bones[0];
				} else {
					GameObject nodeObject = _getExtraNode(attachment);
					boneTransform = nodeObject.transform;
					attachment.isAttachOnBone = false;
				}
				if (bones.Count <= 0) {
					attachment.followInfo.followItems = new Transform[]{boneTransform};
				} else {
					attachment.followInfo.followItems = bones.ToArray();
				}
			}
			GameObject itemObject;
			// A prefab is cloned under the chosen parent; an object flagged isInstantiation is
			// used as given and is not reparented here.
			if(!attachment.isInstantiation) {
				itemObject = _InstantiateGameObject(attachment.itemPrefab, boneTransform);				
			}else{
				itemObject = attachment.itemPrefab;
			}
			foreach(Transform child in itemObject.GetComponentsInChildren<Transform>(true)) {
				child.gameObject.layer = boneTransform.gameObject.layer;
			}
			attachment.itemObject = itemObject;
		}
	}

	private GameObject _getExtraNode(SkinnedMeshExtraAttachment attachment){
		// Finds or creates a direct child of this object named attachNodeName or extra. A new node
		// sits at zero local position with identity world rotation and this object's layer.
		string nodeName = string.IsNullOrEmpty(attachment.attachNodeName) ? _externalNodeName : attachment.attachNodeName;		
		Transform extraInst = this.transform.Find(nodeName);
		GameObject extraNodeObject;
		if(extraInst == null){
			extraNodeObject = new GameObject(nodeName);
			extraNodeObject.transform.parent = this.transform;
			extraNodeObject.layer = this.gameObject.layer;
			extraNodeObject.transform.localPosition = Vector3.zero;
			extraNodeObject.transform.rotation = Quaternion.identity;
		}else{
			extraNodeObject = extraInst.gameObject;
		}
		return extraNodeObject;
	}

	private T _InstantiateGameObject<T>(T child, Transform parent) where T : UnityEngine.Object {
		// worldPositionStays is false, so the clone keeps its local pose under parent.
		T item = GameObject.Instantiate(child, parent, false) as T;
		// Keeps the source name without the (Clone) suffix, since bones and attachments are
		// matched by name.
		item.name = child.name;
		return item;
	}

	/// <summary>
	/// Removes only the first match, disposes it if it implements IDisposable and returns it, or
	/// returns default when nothing matches.
	/// </summary>
	private T _ListRemove<T>(List<T> list, Predicate<T> match) {
		int listCount = list.Count;
		for (int i = 0; i < listCount; i++) {
			T t = list[i];
			if (match(t)) {
				list.Remove(t);
				IDisposable disposable = t as IDisposable;
				if(disposable != null) disposable.Dispose ();
				return t;
			}
		}
		return default(T);
	}

	private void _ListClear<T>(List<T> list) {
		foreach (T t in list) {
			IDisposable disposable = t as IDisposable;
			if(disposable != null) disposable.Dispose ();
		}
		list.Clear();
	}
	
}
