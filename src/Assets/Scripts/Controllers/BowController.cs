using System.Collections;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Weapon;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// The bow in hand: a shot along the view hits the aimed animal with the bow's damage and uses
    /// one arrow; the next shot is allowed once the bow's AttackTime has passed.
    /// </summary>
    public class BowController : MonoBehaviour
    {
        private const float Range = 100.0f;

        public ItemBase Item;

        public void Attack()
        {
            PlayerViewController player = GetComponentInParent<PlayerViewController>();
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Range))
            {
                AnimalColliderLink link = hit.collider.gameObject.GetComponent<AnimalColliderLink>();
                if (link != null)
                {
                    link.Animal.Hit(Item);
                }
            }

            player.UseEquipmentItem(player.Inventory.GetItemHolder(typeof(Arrow), 1));
            player.QuickslotsPanel.Refresh();
            // On the player, so the shot ends even when the bow leaves the hand before it.
            player.StartCoroutine(Reload(player));
        }

        private IEnumerator Reload(PlayerViewController player)
        {
            yield return new WaitForSeconds(Item.AttackTime);
            player.AttackPlayed = false;
        }
    }
}
