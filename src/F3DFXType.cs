//Типы оружия, которыми стреляет F3DFXController
public enum F3DFXType
{
	Pistol,
	ShotGun,
	Avtomat,
	RPG,
	Medikal,
	PingPong,
	Disko,
	Tesla,
	Millie
}
