/*
 * Pickup that adds ammo uses to guns when the player touches it, then destroys itself. Gunids and
 * AddNum_zidans are parallel lists: entry i of each pairs a gun id with the amount to add.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AddResource : MonoBehaviour
{
    Player _player;
    GunManage _gunManage;
    GameManage _gameManage;
    public List<int> Gunids;
    public List<int> AddNum_zidans;
    bool getRes;
    // Start is called before the first frame update
    void Start()
    {
        _player = Player.Instance;
        _gunManage = GunManage.Instance;
        _gameManage = GameManage.Instance;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (!getRes)
            {
                // Example: Gunids [2, 5] with AddNum_zidans [10, 3] gives gun id 2 ten more uses
                // and gun id 5 three more. Ids with no matching gun are ignored, and every gun
                // sharing an id gets the bonus.
                for (int i = 0; i < Gunids.Count; ++i)
                {
                    for (int j = 0; j < _gunManage.guns.Count; j++)
                    {
                        if (Gunids[i] == _gunManage.guns[j].gunId)
                        {
                            _gunManage.guns[j].gunZidanNum += AddNum_zidans[i];
                            _gameManage.SendMessageToCanvas(_gunManage.guns[j].gunName + "使用次数+" + AddNum_zidans[i].ToString());
                            UI_ChangeGun.ChangeZidanNumText(_gunManage.guns[j].gunId);
                        }
                    }
                }
            }
            // getRes stops a second trigger in the same frame from granting the reward again
            // before Destroy takes effect.
            getRes = true;
            Destroy(this.gameObject);
        }
    }
}
