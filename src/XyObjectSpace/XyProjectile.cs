/*
 * Runs a fixed pool of 30 reusable projectiles. A slot is free once its age reaches its lifespan,
 * and AddProjectile fills the first free slot. Each frame UpdateAll advances scale, position,
 * gravity and rotation by Alletix's actualDelta. DrawAll places the shared model, draws it and
 * refreshes each projectile's world bounding box, so the collision checks use the box from the
 * last draw. UpdateProjectileCollision settles projectile-against-projectile contact, and
 * CheckCollisionFighter tests live projectiles against a fighter.
 */
using System;
using Microsoft.Xna.Framework;
using ALLETIX;
using Microsoft.Xna.Framework.Graphics;
using XyAnimSpace;

namespace XyObjectSpace
{
	public class XyProjectile
	{
		private XyObject obj;
		public Vector3 scale = new Vector3(1, 1, 1);
		public Vector3 scaleDelta = new Vector3(0, 0, 0);
		public Vector3 scaleMax = new Vector3(2, 2, 2);
		public XyBBX worldBBX;
		private Vector3 position;
		public Vector3 direction;
		public Vector3 rotation = new Vector3(0, 0, 0);
		public Vector3 rotationDelta = new Vector3(0, 0, 0);
		private float speed = 1f;
		public float lifeSpan;
		public float age;
		public bool bounce;
		public bool checkHitGround;
		public float gravity;
		public XyObject creator;
		public bool destructable = true;
		public bool reflect;
		public XyHitData hitData;

		public XyProjectile()
		{

		}

		/// <summary>
		/// Returns the origin until a model has been assigned through init.
		/// </summary>
		public Vector3 getPos()
		{
			if (obj != null)
			{
				return position;
			}
			else
			{
				return new Vector3(0, 0, 0);
			}
		}
		/// <summary>
		/// The direction is normalized so that speed alone sets the distance per step. Bounce,
		/// gravity, reflect and scale growth are reset here and must be set on the projectile
		/// afterwards, which GetLastAdded makes possible.
		/// </summary>
		public void init(Vector3 sc, float sp, float life, Vector3 dir, XyObject ob, Vector3 pos, XyObject fighter, XyHitData hitdata, Vector3 rotVec)
		{
			speed = sp;
			lifeSpan = life;
			age = 0;
			direction = dir;
			direction.Normalize();
			obj = ob;
			position = pos;
			creator = fighter;
			hitData = hitdata;
			scale = sc;
			bounce = false;
			gravity = 0;
			reflect = false;
			scaleDelta = new Vector3(0);
			rotation = new Vector3(0);
			rotationDelta = rotVec;
			destructable = true;
		}
		/// <summary>
		/// Age and lifespan are both in actualDelta units, and a fresh slot with both at zero
		/// counts as dead.
		/// </summary>
		public bool isAlive()
		{
			if (age < lifeSpan)
			{
				return true;
			}
			return false;
		}
		public void update()
		{
			if (isAlive())
			{
				bool doMove = true;
				// Each axis grows only while it is below scaleMax, so it can overshoot by at most
				// one step.
				if (scale.X < scaleMax.X)
				{
					scale.X += (scaleDelta.X) * Alletix.Instance.timings.actualDelta;
				}
				if (scale.Y < scaleMax.Y)
				{
					scale.Y += (scaleDelta.Y) * Alletix.Instance.timings.actualDelta;
				}
				if (scale.Z < scaleMax.Z)
				{
					scale.Z += (scaleDelta.Z) * Alletix.Instance.timings.actualDelta;
				}
				// Ground height is half the length of the scale vector. Without bounce, a
				// projectile that checks for the ground stops moving there but keeps aging. With
				// bounce it is lifted back to that height, and its vertical direction flips and
				// shrinks to 65%.
				if (position.Y < scale.Length() * 0.5f && bounce == false && checkHitGround)
				{
					doMove = false;
				}
				else if (position.Y < scale.Length() * 0.5f && bounce == true)
				{
					position.Y = scale.Length() * 0.5f;
					direction.Y *= -0.65f;
				}
				if (doMove)
				{
					position += direction * speed * Alletix.Instance.timings.actualDelta;
				}
				age += Alletix.Instance.timings.actualDelta;
				// Gravity bends the direction rather than the position, so its effect reaches the
				// position through speed on later steps.
				if (gravity != 0)
				{
					direction.Y -= gravity * Alletix.Instance.timings.actualDelta;
				}
				rotation += rotationDelta * Alletix.Instance.timings.actualDelta;
			}
		}
		/// <summary>
		/// Zero lifespan and age make isAlive false, which frees the slot for reuse.
		/// </summary>
		public void kill()
		{
			lifeSpan = 0;
			age = 0;
			destructable = true;
		}
		/// <summary>
		/// The world matrix combines orientation along the direction, then scale, then the
		/// accumulated rotation, and the position is written into the translation row.
		/// </summary>
		public void draw(Effect effect, bool drawToDepth)
		{
			if (isAlive())
			{
				XyMatrix matrix = new XyMatrix();
				matrix.OrientWithVector(direction);
				XyMatrix mat = new XyMatrix();
				mat.SetScale(scale);
				matrix.Multiply(mat);
				mat = new XyMatrix();
				mat.Build(rotation);
				matrix.Multiply(mat);
				matrix.m41 = position.X;
				matrix.m42 = position.Y;
				matrix.m43 = position.Z;
				obj.matrix = matrix;
				obj.updateAnimation(true);
				obj.updateMatrix = false;
				// Lighting is used only when an effect is given and the model has bones.
				if (effect == null || obj.boneArray == null)
				{
					obj.lit = false;
				}
				else
				{
					obj.lit = true;
				}
				obj.drawObject(effect, XyObjectDrawStyle.eDrawNormal);
				obj.updateBoneBBXs();
				obj.updateBodyBBX();
				obj.drawingToDepth = drawToDepth;
				worldBBX.isActive = true;
				// Boned models take their box from the bone bounds. Other models transform the
				// local body box by scale and orientation at the current position.
				if (obj.boneArray != null)
				{
					worldBBX = obj.bodyBonesBbxWorld;
				}
				else
				{
					XyMatrix matrx = new XyMatrix();
					matrx.SetIdentity();
					matrx.SetScale(scale);
					Vector3 pos = position;
					XyMatrix mat2 = new XyMatrix();
					mat2.OrientWithVector(direction);
					matrx.Multiply(mat2);
					matrx.SetTrans(pos);
					obj.bodyBbxWorld.isActive = true;
					obj.bodyBbxLocal.isActive = true;
					obj.bodyBbxWorld = obj.bodyBbxLocal.transform(matrx);
					worldBBX = obj.bodyBbxWorld;
				}

				obj.basicEffect.World = Matrix.Identity;
			}
		}

		/// <summary>
		/// A projectile cannot hit its own creator, and reflection changes who that creator is.
		/// </summary>
		public bool checkCollBBX(XyObject fighter)
		{
			if (!isAlive() || fighter == creator)
			{
				return false;
			}
			return worldBBX.checkCollision(fighter.bodyBbxWorld);
		}
	}
	public class XyProjectileManager
	{
		private const int MAX_PROJECTILES = 30;
		public XyProjectile[] projectileList = new XyProjectile[XyProjectileManager.MAX_PROJECTILES];
		/// <summary>
		/// Slot index of the projectile found by the last successful CheckCollisionFighter.
		/// </summary>
		public int lastProjToCollide;
		public int lastProjAdded;
		/// <summary>
		/// Must run before any other call, because every slot starts null.
		/// </summary>
		public void InitAll()
		{
			for (int i = 0; i < this.projectileList.Length; i++)
			{
				this.projectileList[i] = new XyProjectile();
			}
		}
		/// <summary>
		/// Returns false when all 30 slots are alive. Otherwise it fills the lowest free slot and
		/// records it for GetLastAdded.
		/// </summary>
		public bool AddProjectile(Vector3 sc, float sp, float life, Vector3 dir, XyObject ob, Vector3 pos, XyObject fighter, XyHitData hitdata, Vector3 rotDelta)
		{
			for (int i = 0; i < this.projectileList.Length; i++)
			{
				if (!this.projectileList[i].isAlive())
				{
					this.projectileList[i].init(sc, sp, life, dir, ob, pos, fighter, hitdata, rotDelta);
					lastProjAdded = i;
					return true;
				}
			}
			return false;
		}
		public XyProjectile GetLastAdded()
		{
			return projectileList[lastProjAdded];
		}
		public void UpdateAll()
		{
			for (int i = 0; i < this.projectileList.Length; i++)
			{
				this.projectileList[i].update();
			}
		}
		public void DrawAll(Effect effect, bool drawToDepth)
		{
			for (int i = 0; i < this.projectileList.Length; i++)
			{
				this.projectileList[i].draw(effect, drawToDepth);
			}
		}
		public bool CheckCollisionFighter(XyObject fighter)
		{
			// A fighter inside the invincible window of its current animation set, or with
			// timeSinceGotUp under 2.5, cannot be hit.
			if (fighter.animContainer.time > fighter.GetCurrentSet().invincibleStart && fighter.animContainer.time < fighter.GetCurrentSet().invincibleEnd)
			{
				return false;
			}
			if (fighter.animContainer.timeSinceGotUp < 2.5f)
			{
				return false;
			}
			// Stops at the first hit, so at most one projectile is reported per call.
			for (int i = 0; i < this.projectileList.Length; i++)
			{
				if (this.projectileList[i].isAlive() && projectileList[i].checkCollBBX(fighter))
				{
					lastProjToCollide = i;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// proj counts only live projectiles in slot order, so proj 1 is the second live slot
		/// wherever it sits.
		/// </summary>
		public bool GetActiveProjectilePos(int proj, ref Vector3 pos)
		{
			int index = 0;
			for (int i = 0; i < projectileList.Length; i++)
			{
				if (this.projectileList[i].isAlive())
				{
					if (index == proj)
					{
						pos = projectileList[i].getPos();
						return true;
					}
					index++;
				}
			}
			return false;
		}
		/// <summary>
		/// pos receives the midpoint of the last pair that cancelled or traded hits. A one-sided
		/// reflection sets neither pos nor the return value.
		/// </summary>
		public bool UpdateProjectileCollision(ref Vector3 pos)
		{
			bool ret = false;
			for (int i = 0; i < projectileList.Length; i++)
			{
				// Each pair is visited once, with j after i.
				for (int j = i + 1; j < projectileList.Length; j++)
				{
					if (this.projectileList[i].isAlive() == true &&
							this.projectileList[j].isAlive() == true &&
							projectileList[i] != projectileList[j] &&
							projectileList[i].creator != projectileList[j].creator &&
							projectileList[i].worldBBX.checkCollision(projectileList[j].worldBBX))
					{
						// Two reflecting projectiles destroy each other.
						if (projectileList[i].reflect && projectileList[j].reflect)
						{
							projectileList[i].kill();
							projectileList[j].kill();
							pos = (projectileList[j].getPos() - projectileList[i].getPos()) * 0.5f + projectileList[i].getPos();
							ret = true;
						}
						else if (projectileList[i].reflect == true)
						{
							// The reflector takes over the other projectile and sends it back the
							// way it came with 10 more units of life. Since both now share a
							// creator, this pair is skipped on later checks.
							projectileList[j].creator = projectileList[i].creator;
							projectileList[j].direction *= -1;
							projectileList[j].lifeSpan += 10;
						}
						else if (projectileList[j].reflect == true)
						{
							projectileList[i].creator = projectileList[j].creator;
							projectileList[i].direction *= -1;
							projectileList[i].lifeSpan += 10;
						}
						else
						{
							// Each side gains a hit, capped at its MaxHits, and dies when it
							// reaches it. For example, with MaxHits 1 both die on first contact.
							if (projectileList[i].hitData.NbrHits < projectileList[i].hitData.MaxHits)
							{
								projectileList[i].hitData.NbrHits++;
							}
							if (projectileList[j].hitData.NbrHits < projectileList[j].hitData.MaxHits)
							{
								projectileList[j].hitData.NbrHits++;
							}
							if (projectileList[i].hitData.NbrHits >= projectileList[i].hitData.MaxHits)
							{
								projectileList[i].kill();
							}
							if (projectileList[j].hitData.NbrHits >= projectileList[j].hitData.MaxHits)
							{
								projectileList[j].kill();
							}
							pos = (projectileList[j].getPos() - projectileList[i].getPos()) * 0.5f + projectileList[i].getPos();
							ret = true;
						}
					}
				}
			}
			return ret;
		}
	}
}
