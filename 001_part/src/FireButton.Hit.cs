public partial class FireButton
{
    /// <summary>Set by a release with arrows left. FireButton.Update sends the drawn arrow back to the quiver in that frame, so the index moves on in the next: the next draw takes the next arrow.</summary>
    private bool nextArrow;

    /// <summary>
    /// Resolves each released shot once: general is set by the release, startFireSound is cleared
    /// by the first call and armed again by StartSoundAgain once general has dropped. What dies is
    /// decided by the crosshair hit; the arrow that flies is the visible one. A rabbit (newController's
    /// RABBIT1/RABBIT2) plays its "death" and a dog its "Death01", which their scripts wait for.
    /// </summary>
    public virtual void checkHit()
    {
        if (!FireButton.general)
        {
            this.StartSoundAgain();
            return;
        }
        if (!this.startFireSound)
        {
            if (this.nextArrow)
            {
                this.currentArrow++;
                this.nextArrow = false;
            }
            return;
        }
        this.startFireSound = false;
        FireButton.hit = FireButton.hit1;
        // With nothing under the crosshair the arrow flies along the crosshair ray.
        UnityEngine.Vector3 aim = FireButton.hit.collider != null ? FireButton.hit.point : this.ray1.origin + this.ray1.direction * 1000f;
        UnityEngine.Vector3 position = this.ArrowInstantiate.transform.position;
        UnityEngine.GameObject arrow = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.Arroww, position, UnityEngine.Quaternion.LookRotation(aim - position));
        // Raised so the 100 m/s arc comes down on the aim point (about 2.8 degrees at 100 m).
        float angle = 0.5f * UnityEngine.Mathf.Asin(UnityEngine.Mathf.Min(1f, 9.81f * UnityEngine.Vector3.Distance(aim, position) / 10000f));
        ((firearrows.ArrowLogic)arrow.GetComponent(typeof(firearrows.ArrowLogic))).Fire(100f, angle, aim);
        if (UnityEngine.PlayerPrefs.GetString("MusicOn") == "True")
        {
            UnityEngine.AudioSource.PlayClipAtPoint(this.arrowRelease, position);
        }
        if (this.currentArrow < this.arrows.Length - 1)
        {
            this.nextArrow = true;
        }
        else
        {
            this.StartCoroutine(this.lastArrow());
        }
        if (FireButton.hit.collider == null)
        {
            return;
        }
        UnityEngine.GameObject target = FireButton.hit.collider.gameObject;
        if (target.tag == "EnemyArcher1")
        {
            target.GetComponent<UnityEngine.Animation>().Play("ARCH_Dying", UnityEngine.PlayMode.StopAll);
            UnityEngine.Object.Destroy(FireButton.hit.collider);
            // Dead, it neither patrols nor shoots: their clips would play over the death.
            foreach (UnityEngine.Behaviour ai in target.GetComponents<UnityEngine.Behaviour>())
            {
                if (ai is PatrolBehaviornew || ai is ArcherEnemyAI)
                {
                    ai.enabled = false;
                }
            }
            controller.noOfDeath++;
            if (UnityEngine.PlayerPrefs.GetString("MusicOn") == "True")
            {
                UnityEngine.AudioSource.PlayClipAtPoint(this.ArcherDeathSound, FireButton.hit.point);
            }
            UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.prefebBlood, FireButton.hit.point, UnityEngine.Quaternion.identity), 1f);
        }
        else if (target.tag.StartsWith("Stag"))
        {
            int health = 1;
            if (target.tag == "Stag1")
            {
                health = --FireButton.staghealth1;
                destroyAnimals.isStag11 &= health != 0;
            }
            else if (target.tag == "Stag2")
            {
                health = --FireButton.staghealth2;
                destroyAnimals.isStag22 &= health != 0;
            }
            else if (target.tag == "Stag3")
            {
                health = --FireButton.staghealth3;
                destroyAnimals.isStag33 &= health != 0;
            }
            else if (target.tag == "Stag4")
            {
                health = --FireButton.staghealth4;
                destroyAnimals.isStag44 &= health != 0;
            }
            else if (target.tag == "Stag5")
            {
                health = --FireButton.staghealth5;
                destroyAnimals.isStag55 &= health != 0;
            }
            FireButton.Stagbool = true;
            this.Invoke("StagboolFunc", 1f);
            // At 0 its running phase is over (above), so hitMoveDestIns's run no longer cuts the death.
            if (health == 0)
            {
                target.GetComponent<UnityEngine.Animation>().Play("death");
            }
        }
        else if (target.name.StartsWith("RABBIT"))
        {
            target.GetComponent<UnityEngine.Animation>().Play("death");
        }
        else if (target.tag == "Dog")
        {
            target.GetComponent<UnityEngine.Animation>().Play("Death01");
        }
        else if (target.GetComponent(typeof(wolfAI)) != null)
        {
            FireButton.isHitOne = true;
            this.getHitSetting();
        }
    }
}
