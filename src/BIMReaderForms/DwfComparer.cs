/*
 * Compares a source DWF object tree with a revision and returns the revision's tree annotated with
 * Added, Removed and Modified states. Compare works on the trees returned by Clone(true). It first
 * maps the source's nodes by identity (the Guid property value, else Id), discarding duplicates,
 * then copies source Id, Alias and property InternalType onto matching revised nodes. It then maps
 * the revision the same way, and DoCompare marks states and grafts removed source branches into
 * the revised tree. The visual entity id sets decide which of two duplicates is kept, and only the
 * revision's duplicate removals are reported back, counted per parent.
 */
namespace BIMReaderForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using BIMReaderCommon;

    public class DwfComparer
    {
        private readonly DWFObject source;

        private readonly DWFObject revision;

        /// <summary>
        /// Design Review ids present in the source drawing; a source duplicate whose DesignReviewId
        /// is in this set displaces the node mapped before it.
        /// </summary>
        private readonly HashSet<string> originalVisualEntityIds;

        /// <summary>
        /// Same role for duplicates found in the revision.
        /// </summary>
        private readonly HashSet<string> revisedVisualEntityIds;

        public DwfComparer(DWFObject source, DWFObject revision, HashSet<string> originalVisualEntityIds, HashSet<string> revisedVisualEntityIds)
        {
            this.source = source;
            this.revision = revision;
            this.originalVisualEntityIds = originalVisualEntityIds;
            this.revisedVisualEntityIds = revisedVisualEntityIds;
        }

        /// <summary>
        /// Fills mapping with identity to node for every descendant of sourceNode (not sourceNode
        /// itself), handling a node's children before the node. When an identity repeats, one of
        /// the two nodes is removed from its parent and counted against that parent.
        /// </summary>
        private void CreateObjectIdMapping(DWFObject sourceNode, Hashtable mapping, HashSet<string> visualEntityIds, Dictionary<DWFObject, int> removedChildrenCount)
        {
            // The index advances past each node kept. A removed duplicate shifts the next sibling
            // into slot i.
            for (int i = 0; i < sourceNode.Childrens.Count;)
            {
                DWFObject childBimData = sourceNode.Childrens[i];

                if (childBimData.Childrens.Count > 0)
                {
                    this.CreateObjectIdMapping(childBimData, mapping, visualEntityIds, removedChildrenCount);
                }

                string id = this.GetId(childBimData);

                // Duplicated objects are not handled globally.  We must clean the BIM data or reject the file the generates duplicates 0.944.
                // Until we implement a duplicate removal routine we handle duplicates here, but at the cost of properties.
                if (mapping[id] != null)
                {
                    // Example: siblings [A, B] share an identity. At i = 1, if B's DesignReviewId
                    // is a visual entity, A is dropped, B takes the mapping, the list becomes [B]
                    // and i becomes 1, ending the loop; otherwise B is dropped and i stays 1.
                    if (visualEntityIds.Contains(childBimData.DesignReviewId))
                    {
                        var original = (DWFObject)mapping[id];
                        mapping[id] = childBimData;
                        this.UpdateDuplicatedObjectCount(removedChildrenCount, original.Parent);
                        original.Parent.Childrens.Remove(original);
                        // The original may have been an earlier sibling, which moves this node back
                        // one slot.
                        i = sourceNode.Childrens.IndexOf(childBimData) + 1;
                    }
                    else
                    {
                        this.UpdateDuplicatedObjectCount(removedChildrenCount, childBimData.Parent);
                        childBimData.Parent.Childrens.Remove(childBimData);
                    }
                }
                else
                {
                    mapping.Add(id, childBimData);
                    i++;
                }
            }
        }

        /// <summary>
        /// Adds one removal per call to the parent that lost a child, starting at 1 for a parent
        /// not yet counted.
        /// </summary>
        private void UpdateDuplicatedObjectCount(Dictionary<DWFObject, int> removedChildrenCount, DWFObject removedParent)
        {
            if (removedChildrenCount.ContainsKey(removedParent))
            {
                removedChildrenCount[removedParent] += 1;
            }
            else
            {
                removedChildrenCount.Add(removedParent, 1);
            }
        }

        /// <summary>
        /// Identity used for matching: the value of the first property named exactly Guid, else the
        /// object's Id, including when it has no properties.
        /// </summary>
        private string GetId(DWFObject bimData)
        {
            if (bimData.Properties.Count > 0)
            {
                // Only use the GUID as we may not have a plugin library to translate "Speckle Id"s we have created
                var guid = bimData.Properties.FirstOrDefault(prop => prop.Name == "Guid");
                if (guid != null)
                {
                    return guid.Value;
                }
            }

            return bimData.Id;
        }

        /// <summary>
        /// Walks the revision children-first and, for each node whose identity is in the source
        /// mapping, copies the source node's Id and Alias and, for each property name present in
        /// both, the source InternalType.
        /// </summary>
        private void UpdateRevisedIdentity(Hashtable sourceMapping, DWFObject revisedModel)
        {
            for (int i = 0; i < revisedModel.Childrens.Count; i++)
            {
                if (revisedModel.Childrens[i].Childrens.Count > 0)
                {
                    this.UpdateRevisedIdentity(sourceMapping, revisedModel.Childrens[i]);
                }

                DWFObject revisedElement = revisedModel.Childrens[i];
                string id = this.GetId(revisedElement);

                if (sourceMapping.ContainsKey(id))
                {
                    var sourceElement = (DWFObject)sourceMapping[id];
                    revisedElement.Id = sourceElement.Id;
                    revisedElement.Alias = sourceElement.Alias;

                    foreach (DWFProperty sourceProperty in revisedElement.Properties)
                    {
                        DWFProperty prop = sourceElement.FindProperty(sourceProperty.Name);
                        if (prop != null)
                        {
                            sourceProperty.InternalType = prop.InternalType;
                        }
                    }

                    // When matched nodes have parents with different Ids, the revised parent takes
                    // the source parent's Id only if no node in the whole revised tree already has
                    // it: with source parent P1, revised parent P9 and no P1 in the revision, P9
                    // becomes P1.
                    if (revisedElement.Parent.Id != sourceElement.Parent.Id)
                    {
                        DWFObject root = revisedElement;
                        while (root.Parent != null)
                        {
                            root = root.Parent;
                        }

                        if (this.FindDwfObjectById(root, sourceElement.Parent.Id) == null)
                        {
                            revisedElement.Parent.Id = sourceElement.Parent.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pre-order search returning the first node with the given Id, or null.
        /// </summary>
        private DWFObject FindDwfObjectById(DWFObject dwfObject, string dwfId)
        {
            if (dwfObject.Id == dwfId)
            {
                return dwfObject;
            }

            DWFObject needle = null;
            foreach (DWFObject childDwfObject in dwfObject.Childrens)
            {
                needle = this.FindDwfObjectById(childDwfObject, dwfId);
                if (needle != null)
                {
                    break;
                }
            }

            return needle;
        }

        /// <summary>
        /// UpdateRevisedIdentity must run after the source mapping exists and before the revision
        /// is mapped. The source's duplicate counts are gathered but not returned, and the result's
        /// Label joins both labels with a hyphen, such as A-B.
        /// </summary>
        public DWFObject Compare(out Dictionary<DWFObject, int> duplicateRemovedCount)
        {
            DWFObject cloneSource = this.source.Clone(true);
            DWFObject cloneRevision = this.revision.Clone(true);
            var sourceMapping = new Hashtable();
            var sourceRemovedChildren = new Dictionary<DWFObject, int>();
            this.CreateObjectIdMapping(cloneSource, sourceMapping, this.originalVisualEntityIds, sourceRemovedChildren);
            this.UpdateRevisedIdentity(sourceMapping, cloneRevision);
            Hashtable revisedMapping = new Hashtable();
            duplicateRemovedCount = new Dictionary<DWFObject, int>();
            this.CreateObjectIdMapping(cloneRevision, revisedMapping, this.revisedVisualEntityIds, duplicateRemovedCount);
            this.DoCompare(sourceMapping, revisedMapping, cloneRevision);
            cloneRevision.Label = string.Format("{0}-{1}", cloneSource.Label, cloneRevision.Label);
            return cloneRevision;
        }

        /// <summary>
        /// Source identities missing from the revision are marked Removed and grafted in, shared
        /// ones become Modified on any difference, and revision-only ones become Added.
        /// </summary>
        private void DoCompare(Hashtable sourceObjectMapping, Hashtable revisedObjectMapping, DWFObject revisedObject)
        {
            var attachedAncestors = new HashSet<DWFObject>();
            foreach (DictionaryEntry entry in sourceObjectMapping)
            {
                DWFObject sourceObject = (DWFObject)entry.Value;

                if (!revisedObjectMapping.ContainsKey(entry.Key))
                {
                    bool addedToExistingParent = false;
                    // Climbs from the missing object, marking it and each missing ancestor
                    // Removed, until a node whose parent identity is in the revision is found or
                    // the root is reached. Example: wall W under level L is missing but L exists,
                    // so only W is marked and grafted; if L is missing too but its parent B
                    // exists, W and L are marked and L is grafted under B.
                    while (sourceObject.Parent != null)
                    {
                        // We were adding the first element which did not have a parent to the root
                        if (revisedObjectMapping.ContainsKey(this.GetId(sourceObject.Parent)))
                        {
                            addedToExistingParent = true;
                            break;
                        }

                        sourceObject.State = DwfState.Removed;
                        sourceObject = sourceObject.Parent;
                    }

                    // A removed ancestor reached from several removed descendants is attached once.
                    if (addedToExistingParent && !attachedAncestors.Add(sourceObject))
                    {
                        continue;
                    }

                    DWFObject cloned = sourceObject.Clone();
                    if (addedToExistingParent)
                    {
                        // The grafted clone loses its DesignReviewId and is added under the
                        // revised node matching the source parent.
                        cloned.DesignReviewId = null;
                        ((DWFObject)revisedObjectMapping[this.GetId(sourceObject.Parent)]).Childrens.Add(cloned);
                    }
                    else
                    {
                        // With no surviving ancestor, only the originally missing object is cloned
                        // and added directly under the revision root.
                        cloned = ((DWFObject)entry.Value).Clone();
                        revisedObject.Childrens.Add(cloned);
                    }

                    cloned.State = DwfState.Removed;
                }
                else
                {
                    var revisedElement = (DWFObject)revisedObjectMapping[entry.Key];
                    // A node present in both is Modified when its Alias differs, a source property
                    // is missing from it, or a property's DisplayValue differs; properties found
                    // only in the revision do not count.
                    if (revisedElement.Alias != sourceObject.Alias)
                    {
                        revisedElement.State = DwfState.Modified;
                    }

                    foreach (DWFProperty sourceProperty in sourceObject.Properties)
                    {
                        if (revisedElement.Properties.Any(property => property.Name == sourceProperty.Name))
                        {
                            // Single throws when the revised element has more than one property
                            // with this name.
                            DWFProperty revisedProperty = revisedElement.Properties.Single(property => property.Name == sourceProperty.Name);
                            if (revisedProperty.DisplayValue != sourceProperty.DisplayValue)
                            {
                                revisedElement.State = DwfState.Modified;
                                break;
                            }
                        }
                        else
                        {
                            revisedElement.State = DwfState.Modified;
                            break;
                        }
                    }
                }
            }

            foreach (DictionaryEntry entry in revisedObjectMapping)
            {
                // Runs after the source pass, so only identities absent from the source mapping
                // are marked Added.
                if (!sourceObjectMapping.ContainsKey(entry.Key))
                {
                    ((DWFObject)entry.Value).State = DwfState.Added;
                }
            }
        }
    }
}
